// Stands in for Microsoft.Office.Core (office.dll, the shared Office types): the MsoTriState values that
// the PowerPoint calls take. Office is a host program these machines lack.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
        msoCTrue = 1,
        msoTriStateMixed = -2,
        msoTriStateToggle = -3
    }
}
