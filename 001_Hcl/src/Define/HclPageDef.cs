namespace Hcl.Define
{
    /// <summary>Page setup definitions of the spreadsheet.</summary>
    public static class HclPageDef
    {
        /// <summary>The paper sizes of the paper size list, in the list's order, as the engine's paper numbers.</summary>
        public static class PaperNumberList
        {
            // Letter, Legal, A3, A4, A5, B4, B5 (the engine's DMPAPER numbers).
            private static readonly int[] paperNumbers = { 1, 5, 8, 9, 11, 12, 13 };

            /// <summary>The paper number of the list entry at this index; 0 (none) outside the list.</summary>
            public static int GetPaperNumber(int comboIndex)
            {
                return comboIndex >= 0 && comboIndex < paperNumbers.Length ? paperNumbers[comboIndex] : 0;
            }
        }
    }
}
