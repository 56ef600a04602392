// The PriroVik service replacement: temporary type dump (removed before the end).
using System;
using System.Linq;
namespace PriroVikService
{
    public static class Dump
    {
        public static void Run(string[] names)
        {
            var asms = new[] { typeof(PriroVik.Model.eOperationResult<int>).Assembly, typeof(PriroVik.EntityMain.User.eUser).Assembly };
            foreach (var n in names)
            {
                var t = asms.SelectMany(a => a.GetTypes()).Where(x => x.FullName == n || x.Name == n).ToList();
                foreach (var ty in t)
                {
                    Console.WriteLine("== " + ty.FullName);
                    Console.WriteLine(string.Join(" ", ty.GetProperties().Where(p => p.CanWrite && p.CanRead).Select(p => p.Name + ":" + (p.PropertyType.IsGenericType ? "G" : p.PropertyType.Name))));
                }
            }
        }
    }
}
