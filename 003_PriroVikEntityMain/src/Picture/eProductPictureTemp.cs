/*
 * Two plain holders of picture records: ePictureServerTemp carries an ID and a PICTURESOURCE, and
 * ePictureLocalTemp adds STOCKREF and ORDERNR. Both constructors set every number to zero except
 * PICTURESOURCE, which starts at 1, so a record not told otherwise reports source 1.
 */
namespace PriroVik.EntityMain.Picture
{
    public class ePictureServerTemp
    {
        int _ID; public int ID { get { return _ID; } set { _ID = value; } }
        int _PICTURESOURCE; public int PICTURESOURCE { get { return _PICTURESOURCE; } set { _PICTURESOURCE = value; } }
        public ePictureServerTemp()
        {
            ID = 0;
            PICTURESOURCE = 1;
        }
    }
    public class ePictureLocalTemp
    {
        int _ID; public int ID { get { return _ID; } set { _ID = value; } }
        int _STOCKREF; public int STOCKREF { get { return _STOCKREF; } set { _STOCKREF = value; } }
        int _ORDERNR; public int ORDERNR { get { return _ORDERNR; } set { _ORDERNR = value; } }
        int _PICTURESOURCE; public int PICTURESOURCE { get { return _PICTURESOURCE; } set { _PICTURESOURCE = value; } }

        public ePictureLocalTemp()
        {
            ID = 0;
            STOCKREF = 0;
            ORDERNR = 0;
            PICTURESOURCE = 1;
        }
    }
}
