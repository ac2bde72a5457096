using System.Collections.Generic;
using TalretecParameterSetModule;

namespace Hcl.Actor.Picture
{
    /// <summary>
    /// Changes the selected picture (or form image) to a file the user picks in the open dialog: the
    /// file's path goes to the action's set as its first item (1).
    /// </summary>
    public class ChangePictureDlgActor : HclDlgActor
    {
        private const string PictureFilter = "Pictures (*.png;*.jpg;*.jpeg;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files (*.*)|*.*";

        protected override int OnModify(TalretecParameterSet set)
        {
            HclFrame frame = HclApp.Instance.Current;
            List<string> paths = new List<string>();
            uint openAttr = 0;
            if (!frame.GetOpenFilename(ref paths, ref openAttr, PictureFilter, 1, null, false) || paths.Count == 0
                || frame.DocProxy == null || !frame.DocProxy.IsSupportImageType(paths[0]))
            {
                return 0;
            }
            set.SetString(1, paths[0]);
            return 1;
        }
    }
}
