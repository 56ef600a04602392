// Stand-in for DevExpress.Mobile.DataGrid (SummaryType, FixedStyle): the grid settings the app's report attributes name.
namespace DevExpress.Mobile.DataGrid
{
    public enum SummaryType { None, Sum, Min, Max, Count, Average, Custom }

    public enum FixedStyle { None, Left, Right }
}
