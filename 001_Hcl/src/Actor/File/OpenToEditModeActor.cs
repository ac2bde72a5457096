/*
 * Looks up the executable registered for the open verb of the .cell extension. It starts that
 * executable on the current document's full path and returns whether the launch succeeded.
 */
using Talretec.Controls;
using Talretec.Controls.Native;
using Talretec.Office.Util;

namespace Hcl.Actor.File
{
    class OpenToEditModeActor : HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            string programId = OfficeUtil.AssocQueryString(ASSOCF.ASSOCF_INIT_NOREMAPCLSID,  ASSOCSTR.ASSOCSTR_EXECUTABLE, ".cell", "open");
            string strCommand = "open";
            string fullPath = HclApp.Instance.Current.GetDocumentFullName();
            
            return OfficeUtil.OfficeProcessStart(programId, strCommand, fullPath, true);
        }
    }
}
