namespace Hcl
{
    /// <summary>Opens the files dropped on a frame, one after another, in that frame.</summary>
    internal static class HclDropFile
    {
        public static void DropFiles(HclFrame frame, string[] paths)
        {
            foreach (string path in paths)
            {
                HclFileManager.Instance.OpenDocumentByDrop(frame, path);
            }
        }
    }
}
