namespace HCell.Actor
{
    /// <summary>
    /// The layout of the set that applies translations to the sheet (insert or overwrite): an array of
    /// sub-sets, one per translated text, each with the text's place (shape, cell or memo) and range.
    /// </summary>
    public static class InsertOverwriteSetImpl
    {
        public const int TranslateDataSetId = 2151;

        public const uint TranslateDataArrayId = 1;
        public const uint TranslateDataTypeId = 2;
        public const uint TranslateDataShapeIdId = 3;
        public const uint TranslateDataContentId = 4;
        public const uint TranslateDataOriginTextId = 5;
        public const uint TranslateDataStartId = 6;
        public const uint TranslateDataEndId = 7;
        public const uint TranslateDataModifyId = 8;
        public const uint TranslateDataEditingId = 9;
        public const uint TranslateDataRowIdId = 10;
        public const uint TranslateDataColIdId = 11;
        public const uint TranslateDataMemoIdId = 12;
    }
}
