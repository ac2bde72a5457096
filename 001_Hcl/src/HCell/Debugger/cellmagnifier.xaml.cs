/*
 * Fills a WPF debugging window with the format, character-shape and paragraph-shape details of a
 * cell, read as numbered items from a fresh TalretecParameterSet. Update is the general entry
 * point: it may write item 8, then runs the three panel fillers and UpdateTheOthers on one set.
 * The three button handlers each write their own input items into a new set (0; 5 and 6; or 9 and
 * 91) and read results back from it. Each panel filler looks up one nested set (23041, 23042 or
 * 23043) and touches none of its controls when that set is missing. Three check boxes show or hide
 * the panel columns, and the unchecked handler keeps at least one of them visible.
 */
namespace HCell.Debugger
{
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using Talretec.Office.UI;
    using Talretec.Foundation.UI;
    using Talretec.Foundation.Interface;
    using HclAppModule;
    using TalretecOfficeModule;

    public partial class CellMagnifier : Window
    {
        /// <summary>
        /// Every view in this window is filled from a TalretecParameterSet created with 1098. Input is
        /// written into it with SetInt(id, 5, value), and results are read back by item id. An item
        /// that is absent shows 없음 and never throws.
        /// </summary>
        HclDocProxy DocProxy = null;
        public CellMagnifier()
        {
            // InitializeComponent loads the XAML half of this partial class, which creates the
            // PART_, HCLITID_ and HCSM_ controls that every method here writes to; none of them
            // exists until this call has run.
            InitializeComponent();
        }
        /// <summary>
        /// Refreshes all four panels from a new set, so no state is carried over from an earlier
        /// call. UpdateTheOthers and UpdateFormatInfo both write PART_2, from item 2.
        /// </summary>
        public void Update(HclDocProxy docProxy)
        {
            DocProxy = docProxy;

            // Controls are not cleared first. When a nested set is absent, its panel filler
            // returns without writing, so that panel keeps whatever the previous Update or button
            // click put there.
            TalretecParameterSetModule.TalretecParameterSet psSet = new TalretecParameterSetModule.TalretecParameterSet(1098);

            // IsChecked is a nullable bool, so comparing with true treats an indeterminate check
            // box like an unchecked one. Only a checked box writes item 8, with value 0, and it
            // does so before any item is read back.
            if (PART_CHECKED_MIXFORMAT.IsChecked == true)
                psSet.SetInt(8, 5, 0);

            // UpdateFormatInfo and the UpdateTheOthers call below both set PART_2 from item 2.
            UpdateFormatInfo(psSet);
            UpdateCharShape(psSet);
            UpdateParaShape(psSet);
            // UpdateTheOthers runs last and writes PART_2 unconditionally, so PART_2 gets a value
            // even when item 23041 is missing and UpdateFormatInfo wrote nothing. PART_1, PART_3
            // and PART_4 are only written inside UpdateFormatInfo, so in that case they keep their
            // old text.
            UpdateTheOthers(psSet);

        }

        /// <summary>
        /// Reads only top-level items of the set, never a nested one, so unlike the panel fillers
        /// it writes every one of its controls on each call. A missing item shows the placeholder
        /// text.
        /// </summary>
        private void UpdateTheOthers(TalretecParameterSetModule.TalretecParameterSet set)
        {
            // When item 2 is absent this shows false, not DontCare. An absent item cannot be told
            // apart from a value other than 1.
            PART_2.SetRadioBool(set.ItemExist(2) ? set.GetInt(2) == 1 : false);
            // Items 11 to 16 are shown in plain decimal, e.g. a value of 3 becomes "3". None of
            // them is written as an input anywhere in this class.
            PART_R1.SetText(set.ItemExist(11) ? set.GetInt(11).ToString() : "없음");
            PART_R2.SetText(set.ItemExist(12) ? set.GetInt(12).ToString() : "없음");
            PART_C1.SetText(set.ItemExist(13) ? set.GetInt(13).ToString() : "없음");
            PART_C2.SetText(set.ItemExist(14) ? set.GetInt(14).ToString() : "없음");
            PART_ActiveRowFormat.SetText(set.ItemExist(15) ? set.GetInt(15).ToString() : "없음");
            PART_ActiveColFormat.SetText(set.ItemExist(16) ? set.GetInt(16).ToString() : "없음");

            // PART_9 and PART_9_1 double as inputs: Button_Click_2 parses their PART_ValueString
            // text as row and column and writes it to items 9 and 91. Here the same items are read
            // back into them, replacing whatever was typed.
            PART_9.SetText(set.ItemExist(9) ? set.GetInt(9).ToString() : "없음");
            PART_9_1.SetText(set.ItemExist(91) ? set.GetInt(91).ToString() : "없음");
        }
        /// <summary>
        /// Fills the format panel from the nested set at item 23041 and, only on that path, fills
        /// PART_1 to PART_4 from the outer set. If 23041 is absent or GetItemSet returns null,
        /// nothing is written, so every format field and PART_1 to PART_4 keep their previous text.
        /// </summary>
        private void UpdateFormatInfo(TalretecParameterSetModule.TalretecParameterSet set)
        {
            if (set.ItemExist(23041))
            {
                TalretecParameterSetModule.TalretecParameterSet formatSet = set.GetItemSet(23041);
                if (formatSet != null)
                {
                    // Scalar attributes are shown in decimal. The item ids come in groups:
                    // 16385–16391 for HALIGN to READORDER, 16401–16408 for border styles,
                    // 16417–16424 for border colors, and 16433–16445 for the font, followed by
                    // value format, pattern, gradient and the locked and hidden items. Each id
                    // must stay matched to its control name when a field is added.
                    HCLITID_FI_HALIGN.SetText(formatSet.ItemExist(16385) ? formatSet.GetInt(16385).ToString() : "없음");
                    HCLITID_FI_VALIGN.SetText(formatSet.ItemExist(16386) ? formatSet.GetInt(16386).ToString() : "없음");
                    HCLITID_FI_WORDWRAP.SetText(formatSet.ItemExist(16387) ? formatSet.GetInt(16387).ToString() : "없음");
                    HCLITID_FI_MERGECELLS.SetText(formatSet.ItemExist(16388) ? formatSet.GetInt(16388).ToString() : "없음");
                    HCLITID_FI_FITINTOCELL.SetText(formatSet.ItemExist(16389) ? formatSet.GetInt(16389).ToString() : "없음");
                    HCLITID_FI_ROTATION.SetText(formatSet.ItemExist(16390) ? formatSet.GetInt(16390).ToString() : "없음");
                    HCLITID_FI_READORDER.SetText(formatSet.ItemExist(16391) ? formatSet.GetInt(16391).ToString() : "없음");
                    HCLITID_FI_BDRS_HINSIDE.SetText(formatSet.ItemExist(16401) ? formatSet.GetInt(16401).ToString() : "없음");
                    HCLITID_FI_BDRS_VINSIDE.SetText(formatSet.ItemExist(16402) ? formatSet.GetInt(16402).ToString() : "없음");
                    HCLITID_FI_BDRS_TOP.SetText(formatSet.ItemExist(16403) ? formatSet.GetInt(16403).ToString() : "없음");
                    HCLITID_FI_BDRS_LEFT.SetText(formatSet.ItemExist(16404) ? formatSet.GetInt(16404).ToString() : "없음");
                    HCLITID_FI_BDRS_BOTTOM.SetText(formatSet.ItemExist(16405) ? formatSet.GetInt(16405).ToString() : "없음");
                    HCLITID_FI_BDRS_RIGHT.SetText(formatSet.ItemExist(16406) ? formatSet.GetInt(16406).ToString() : "없음");
                    HCLITID_FI_BDRS_DIAGDOWN.SetText(formatSet.ItemExist(16407) ? formatSet.GetInt(16407).ToString() : "없음");
                    HCLITID_FI_BDRS_DIAGUP.SetText(formatSet.ItemExist(16408) ? formatSet.GetInt(16408).ToString() : "없음");
                    // The START field reads item 16401, the same item as BDRS_HINSIDE above, so
                    // both fields show identical text.
                    HCLITID_FI_BDRS_START.SetText(formatSet.ItemExist(16401) ? formatSet.GetInt(16401).ToString() : "없음");

                    // Colors use the X8 format: eight upper-case hex digits with zero padding. A
                    // negative int shows its two's-complement bits, e.g. 255 gives 000000FF and -1
                    // gives FFFFFFFF.
                    HCLITID_FI_BDRC_HINSIDE.SetText(formatSet.ItemExist(16417) ? formatSet.GetInt(16417).ToString("X8") : "없음");
                    HCLITID_FI_BDRC_VINSIDE.SetText(formatSet.ItemExist(16418) ? formatSet.GetInt(16418).ToString("X8") : "없음");
                    HCLITID_FI_BDRC_TOP.SetText(formatSet.ItemExist(16419) ? formatSet.GetInt(16419).ToString("X8") : "없음");
                    HCLITID_FI_BDRC_LEFT.SetText(formatSet.ItemExist(16420) ? formatSet.GetInt(16420).ToString("X8") : "없음");
                    HCLITID_FI_BDRC_BOTTOM.SetText(formatSet.ItemExist(16421) ? formatSet.GetInt(16421).ToString("X8") : "없음");
                    HCLITID_FI_BDRC_RIGHT.SetText(formatSet.ItemExist(16422) ? formatSet.GetInt(16422).ToString("X8") : "없음");
                    HCLITID_FI_BDRC_DIAGDOWN.SetText(formatSet.ItemExist(16423) ? formatSet.GetInt(16423).ToString("X8") : "없음");
                    HCLITID_FI_BDRC_DIAGUP.SetText(formatSet.ItemExist(16424) ? formatSet.GetInt(16424).ToString("X8") : "없음");
                    // Like BDRS_START, BDRC_START reuses the HINSIDE item, here 16417, so the two
                    // color fields match.
                    HCLITID_FI_BDRC_START.SetText(formatSet.ItemExist(16417) ? formatSet.GetInt(16417).ToString("X8") : "없음");
                    HCLITID_FI_FONT_NAME.SetText(formatSet.ItemExist(16433) ? formatSet.GetInt(16433).ToString() : "없음");
                    HCLITID_FI_FONT_CHARSET.SetText(formatSet.ItemExist(16434) ? formatSet.GetInt(16434).ToString() : "없음");
                    HCLITID_FI_FONT_SIZE.SetText(formatSet.ItemExist(16435) ? formatSet.GetInt(16435).ToString() : "없음");
                    HCLITID_FI_FONT_BOLD.SetText(formatSet.ItemExist(16436) ? formatSet.GetInt(16436).ToString() : "없음");
                    HCLITID_FI_FONT_ITALIC.SetText(formatSet.ItemExist(16437) ? formatSet.GetInt(16437).ToString() : "없음");
                    HCLITID_FI_FONT_UNDERLINE.SetText(formatSet.ItemExist(16438) ? formatSet.GetInt(16438).ToString() : "없음");
                    HCLITID_FI_FONT_UNDERLINE_SHAPE.SetText(formatSet.ItemExist(16439) ? formatSet.GetInt(16439).ToString() : "없음");
                    HCLITID_FI_FONT_STRIKEOUT.SetText(formatSet.ItemExist(16440) ? formatSet.GetInt(16440).ToString() : "없음");
                    HCLITID_FI_FONT_STRIKEOUT_SHAPE.SetText(formatSet.ItemExist(16441) ? formatSet.GetInt(16441).ToString() : "없음");
                    HCLITID_FI_FONT_COLOR.SetText(formatSet.ItemExist(16442) ? formatSet.GetInt(16442).ToString() : "없음");
                    HCLITID_FI_FONT_SHADOW.SetText(formatSet.ItemExist(16443) ? formatSet.GetInt(16443).ToString() : "없음");
                    HCLITID_FI_FONT_SPACING.SetText(formatSet.ItemExist(16444) ? formatSet.GetInt(16444).ToString() : "없음");
                    HCLITID_FI_FONT_RATIO.SetText(formatSet.ItemExist(16445) ? formatSet.GetInt(16445).ToString() : "없음");
                    // Item 16449 is the only item in this block read with GetString; its text is
                    // shown as is, with no number formatting.
                    HCLITID_FI_VALUE_FORMAT.SetText(formatSet.ItemExist(16449) ? formatSet.GetString(16449) : "없음");
                    HCLITID_FI_PATTERN.SetText(formatSet.ItemExist(16465) ? formatSet.GetInt(16465).ToString() : "없음");
                    HCLITID_FI_PATTERN_FGC.SetText(formatSet.ItemExist(16466) ? formatSet.GetInt(16466).ToString("X8") : "없음");
                    HCLITID_FI_PATTERN_BGC.SetText(formatSet.ItemExist(16467) ? formatSet.GetInt(16467).ToString("X8") : "없음");
                    HCLITID_FI_GRADIENT.SetText(formatSet.ItemExist(16468) ? formatSet.GetInt(16468).ToString() : "없음");
                    HCLITID_FI_GRADIENT_LEFT.SetText(formatSet.ItemExist(16469) ? formatSet.GetInt(16469).ToString() : "없음");
                    HCLITID_FI_GRADIENT_RIGHT.SetText(formatSet.ItemExist(16470) ? formatSet.GetInt(16470).ToString() : "없음");
                    HCLITID_FI_GRADIENT_TOP.SetText(formatSet.ItemExist(16471) ? formatSet.GetInt(16471).ToString() : "없음");
                    HCLITID_FI_GRADIENT_BOTTOM.SetText(formatSet.ItemExist(16472) ? formatSet.GetInt(16472).ToString() : "없음");
                    HCLITID_FI_GRADIENT_COLOR1.SetText(formatSet.ItemExist(16473) ? formatSet.GetInt(16473).ToString("X8") : "없음");
                    // The second gradient color is item 16480, not 16474. The ids jump here, so a
                    // new field cannot be placed just by counting on from 16473.
                    HCLITID_FI_GRADIENT_COLOR2.SetText(formatSet.ItemExist(16480) ? formatSet.GetInt(16480).ToString("X8") : "없음");
                    HCLITID_FI_GRADIENT_DEGREE.SetText(formatSet.ItemExist(16481) ? formatSet.GetInt(16481).ToString() : "없음");
                    HCLITID_FI_GRADIENT_STOP1.SetText(formatSet.ItemExist(16482) ? formatSet.GetInt(16482).ToString() : "없음");
                    HCLITID_FI_GRADIENT_STOP2.SetText(formatSet.ItemExist(16483) ? formatSet.GetInt(16483).ToString() : "없음");
                    HCLITID_FI_GRADIENT_STOP3.SetText(formatSet.ItemExist(16484) ? formatSet.GetInt(16484).ToString() : "없음");
                    HCLITID_FI_LOCKED.SetText(formatSet.ItemExist(16485) ? formatSet.GetInt(16485).ToString() : "없음");
                    HCLITID_FI_HIDDEN.SetText(formatSet.ItemExist(16486) ? formatSet.GetInt(16486).ToString() : "없음");
                    HCLITID_FI_FONT_ACCOUNTUNDERLINE.SetText(formatSet.ItemExist(16497) ? formatSet.GetInt(16497).ToString() : "없음");
                    HCLITID_FI_FONT_ACCOUNTUNDERLINE_COLOR.SetText(formatSet.ItemExist(16498) ? formatSet.GetInt(16498).ToString() : "없음");

                    // The USE_ flags are tri-state. A present item sets the radio true only for
                    // the value 1, so 0, 2 or -1 all give false. A missing item calls DontCare
                    // instead, so absence stays visible here, unlike PART_2.
                    if (formatSet.ItemExist(16641)) HCLITID_FI_USE_HALIGN.SetRadioBool(formatSet.GetInt(16641) == 1);
                    else HCLITID_FI_USE_HALIGN.DontCare();
                    if (formatSet.ItemExist(16642)) HCLITID_FI_USE_VALIGN.SetRadioBool(formatSet.GetInt(16642) == 1);
                    else HCLITID_FI_USE_VALIGN.DontCare();
                    if (formatSet.ItemExist(16643)) HCLITID_FI_USE_WORDWRAP.SetRadioBool(formatSet.GetInt(16643) == 1);
                    else HCLITID_FI_USE_WORDWRAP.DontCare();
                    if (formatSet.ItemExist(16644)) HCLITID_FI_USE_MERGECELLS.SetRadioBool(formatSet.GetInt(16644) == 1);
                    else HCLITID_FI_USE_MERGECELLS.DontCare();
                    if (formatSet.ItemExist(16646)) HCLITID_FI_USE_ROTATION.SetRadioBool(formatSet.GetInt(16646) == 1);
                    else HCLITID_FI_USE_ROTATION.DontCare();
                    if (formatSet.ItemExist(16647)) HCLITID_FI_USE_READORDER.SetRadioBool(formatSet.GetInt(16647) == 1);
                    else HCLITID_FI_USE_READORDER.DontCare();
                    if (formatSet.ItemExist(16657)) HCLITID_FI_USE_BDR_HINSIDE.SetRadioBool(formatSet.GetInt(16657) == 1);
                    else HCLITID_FI_USE_BDR_HINSIDE.DontCare();
                    if (formatSet.ItemExist(16658)) HCLITID_FI_USE_BDR_VINSIDE.SetRadioBool(formatSet.GetInt(16658) == 1);
                    else HCLITID_FI_USE_BDR_VINSIDE.DontCare();
                    if (formatSet.ItemExist(16659)) HCLITID_FI_USE_BDR_TOP.SetRadioBool(formatSet.GetInt(16659) == 1);
                    else HCLITID_FI_USE_BDR_TOP.DontCare();
                    if (formatSet.ItemExist(16660)) HCLITID_FI_USE_BDR_LEFT.SetRadioBool(formatSet.GetInt(16660) == 1);
                    else HCLITID_FI_USE_BDR_LEFT.DontCare();
                    if (formatSet.ItemExist(16661)) HCLITID_FI_USE_BDR_BOTTOM.SetRadioBool(formatSet.GetInt(16661) == 1);
                    else HCLITID_FI_USE_BDR_BOTTOM.DontCare();
                    if (formatSet.ItemExist(16662)) HCLITID_FI_USE_BDR_RIGHT.SetRadioBool(formatSet.GetInt(16662) == 1);
                    else HCLITID_FI_USE_BDR_RIGHT.DontCare();
                    if (formatSet.ItemExist(16663)) HCLITID_FI_USE_BDR_DIAGDOWN.SetRadioBool(formatSet.GetInt(16663) == 1);
                    else HCLITID_FI_USE_BDR_DIAGDOWN.DontCare();
                    if (formatSet.ItemExist(16664)) HCLITID_FI_USE_BDR_DIAGUP.SetRadioBool(formatSet.GetInt(16664) == 1);
                    else HCLITID_FI_USE_BDR_DIAGUP.DontCare();
                    // USE_BDR_START reads 16657, the same item as USE_BDR_HINSIDE, in line with
                    // the START text fields above.
                    if (formatSet.ItemExist(16657)) HCLITID_FI_USE_BDR_START.SetRadioBool(formatSet.GetInt(16657) == 1);
                    else HCLITID_FI_USE_BDR_START.DontCare();
                    if (formatSet.ItemExist(16689)) HCLITID_FI_USE_FONT_NAME.SetRadioBool(formatSet.GetInt(16689) == 1);
                    else HCLITID_FI_USE_FONT_NAME.DontCare();
                    if (formatSet.ItemExist(16690)) HCLITID_FI_USE_FONT_CHARSET.SetRadioBool(formatSet.GetInt(16690) == 1);
                    else HCLITID_FI_USE_FONT_CHARSET.DontCare();
                    if (formatSet.ItemExist(16691)) HCLITID_FI_USE_FONT_SIZE.SetRadioBool(formatSet.GetInt(16691) == 1);
                    else HCLITID_FI_USE_FONT_SIZE.DontCare();
                    if (formatSet.ItemExist(16692)) HCLITID_FI_USE_FONT_BOLD.SetRadioBool(formatSet.GetInt(16692) == 1);
                    else HCLITID_FI_USE_FONT_BOLD.DontCare();
                    if (formatSet.ItemExist(16693)) HCLITID_FI_USE_FONT_ITALIC.SetRadioBool(formatSet.GetInt(16693) == 1);
                    else HCLITID_FI_USE_FONT_ITALIC.DontCare();
                    if (formatSet.ItemExist(16694)) HCLITID_FI_USE_FONT_UNDERLINE.SetRadioBool(formatSet.GetInt(16694) == 1);
                    else HCLITID_FI_USE_FONT_UNDERLINE.DontCare();
                    if (formatSet.ItemExist(16695)) HCLITID_FI_USE_FONT_STRIKEOUT.SetRadioBool(formatSet.GetInt(16695) == 1);
                    else HCLITID_FI_USE_FONT_STRIKEOUT.DontCare();
                    if (formatSet.ItemExist(16705)) HCLITID_FI_USE_VALUE_FORMAT.SetRadioBool(formatSet.GetInt(16705) == 1);
                    else HCLITID_FI_USE_VALUE_FORMAT.DontCare();
                    if (formatSet.ItemExist(16721)) HCLITID_FI_USE_PATTERN.SetRadioBool(formatSet.GetInt(16721) == 1);
                    else HCLITID_FI_USE_PATTERN.DontCare();
                    if (formatSet.ItemExist(16722)) HCLITID_FI_USE_PATTERN_FGC.SetRadioBool(formatSet.GetInt(16722) == 1);
                    else HCLITID_FI_USE_PATTERN_FGC.DontCare();
                    if (formatSet.ItemExist(16723)) HCLITID_FI_USE_PATTERN_BGC.SetRadioBool(formatSet.GetInt(16723) == 1);
                    else HCLITID_FI_USE_PATTERN_BGC.DontCare();
                    if (formatSet.ItemExist(16724)) HCLITID_FI_USE_GRADIENT.SetRadioBool(formatSet.GetInt(16724) == 1);
                    else HCLITID_FI_USE_GRADIENT.DontCare();
                    if (formatSet.ItemExist(16725)) HCLITID_FI_USE_GRADIENT_COLOR1.SetRadioBool(formatSet.GetInt(16725) == 1);
                    else HCLITID_FI_USE_GRADIENT_COLOR1.DontCare();
                    if (formatSet.ItemExist(16726)) HCLITID_FI_USE_GRADIENT_COLOR2.SetRadioBool(formatSet.GetInt(16726) == 1);
                    else HCLITID_FI_USE_GRADIENT_COLOR2.DontCare();
                    if (formatSet.ItemExist(16727)) HCLITID_FI_USE_GRADIENT_DEGREE.SetRadioBool(formatSet.GetInt(16727) == 1);
                    else HCLITID_FI_USE_GRADIENT_DEGREE.DontCare();
                    if (formatSet.ItemExist(16728)) HCLITID_FI_USE_GRADIENT_PATH.SetRadioBool(formatSet.GetInt(16728) == 1);
                    else HCLITID_FI_USE_GRADIENT_PATH.DontCare();
                    if (formatSet.ItemExist(16729)) HCLITID_FI_USE_GRADIENT_POSITION.SetRadioBool(formatSet.GetInt(16729) == 1);
                    else HCLITID_FI_USE_GRADIENT_POSITION.DontCare();
                    if (formatSet.ItemExist(16737)) HCLITID_FI_USE_LOCKED.SetRadioBool(formatSet.GetInt(16737) == 1);
                    else HCLITID_FI_USE_LOCKED.DontCare();
                    if (formatSet.ItemExist(16738)) HCLITID_FI_USE_HIDDEN.SetRadioBool(formatSet.GetInt(16738) == 1);
                    else HCLITID_FI_USE_HIDDEN.DontCare();
                    if (formatSet.ItemExist(16753)) HCLITID_FI_USE_FONT_ACCOUNTUNDERLINE.SetRadioBool(formatSet.GetInt(16753) == 1);
                    else HCLITID_FI_USE_FONT_ACCOUNTUNDERLINE.DontCare();
                    if (formatSet.ItemExist(16754)) HCLITID_FI_USE_FONT_ACCOUNTUNDERLINE_COLOR.SetRadioBool(formatSet.GetInt(16754) == 1);
                    else HCLITID_FI_USE_FONT_ACCOUNTUNDERLINE_COLOR.DontCare();

                    // These four come from the outer set, not formatSet, yet they are only reached
                    // when item 23041 exists and is non-null. Button_Click and Button_Click_2
                    // therefore write them again afterwards without that condition.
                    PART_1.SetText(set.ItemExist(1) ? set.GetInt(1).ToString() : "없음");
                    PART_2.SetRadioBool(set.ItemExist(2) ? set.GetInt(2) == 1 : false);
                    PART_3.SetText(set.ItemExist(3) ? set.GetInt(3).ToString() : "없음");
                    PART_4.SetText(set.ItemExist(4) ? set.GetInt(4).ToString() : "없음");
                }
            }
        }
        /// <summary>
        /// Fills the character-shape panel from the nested set at item 23042, with the same guard
        /// as UpdateFormatInfo: a missing or null set leaves every field and HCSM_ radio as it was.
        /// </summary>
        private void UpdateCharShape(TalretecParameterSetModule.TalretecParameterSet set)
        {
            if (set.ItemExist(23042))
            {
                TalretecParameterSetModule.TalretecParameterSet charSet = set.GetItemSet(23042);
                if (charSet != null)
                {
                    // Item 16385 is read here as a face-name string, while the same id in the
                    // format set is read as an int. Ids only have meaning within their own nested
                    // set.
                    HCLITID_CS_FACE_NAME.SetText(charSet.ItemExist(16385) ? charSet.GetString(16385) : "없음");
                    HCLITID_CS_FONT_TYPE.SetText(charSet.ItemExist(16386) ? charSet.GetInt(16386).ToString() : "없음");
                    HCLITID_CS_SIZE.SetText(charSet.ItemExist(16387) ? charSet.GetInt(16387).ToString() : "없음");
                    HCLITID_CS_RATIO.SetText(charSet.ItemExist(16388) ? charSet.GetInt(16388).ToString() : "없음");
                    HCLITID_CS_SPACING.SetText(charSet.ItemExist(16389) ? charSet.GetInt(16389).ToString() : "없음");
                    HCLITID_CS_OFFSET.SetText(charSet.ItemExist(16390) ? charSet.GetInt(16390).ToString() : "없음");
                    HCLITID_CS_LANGUAGE.SetText(charSet.ItemExist(16391) ? charSet.GetInt(16391).ToString() : "없음");

                    // The mask at 16481 drives two views: the hex text below, and the HCSM_
                    // radios, one per bit from 0x1 up to 0x1000000 in the order listed. For
                    // example, a mask of 0x403 shows 00000403 and sets ITALIC (0x1), BOLD (0x2)
                    // and TEXTCOLOR (0x400) to true, with every other radio false.
                    var flag = charSet.GetInt(16481);
                    HCLITID_CS_BASIC_MASK.SetText(charSet.ItemExist(16481) ? flag.ToString("X8") : "없음");
                    // Each radio tests one bit with a nonzero check. Bits above 0x1000000
                    // therefore appear only in the hex text, never as a radio.
                    HCSM_ITALIC.SetRadioBool((flag & 0x1) != 0);
                    HCSM_BOLD.SetRadioBool((flag & 0x2) != 0);
                    HCSM_EMBOSS.SetRadioBool((flag & 0x4) != 0);
                    HCSM_ENGRAVE.SetRadioBool((flag & 0x8) != 0);
                    HCSM_SUPERSCRIPT.SetRadioBool((flag & 0x10) != 0);
                    HCSM_SUBSCRIPT.SetRadioBool((flag & 0x20) != 0);
                    HCSM_SMALLCAPS.SetRadioBool((flag & 0x40) != 0);
                    HCSM_FONTSPACE.SetRadioBool((flag & 0x80) != 0);
                    HCSM_USEKERNING.SetRadioBool((flag & 0x100) != 0);
                    HCSM_HEIGHT.SetRadioBool((flag & 0x200) != 0);
                    HCSM_TEXTCOLOR.SetRadioBool((flag & 0x400) != 0);
                    HCSM_SHADECOLOR.SetRadioBool((flag & 0x800) != 0);
                    HCSM_UNDERLINETYPE.SetRadioBool((flag & 0x1000) != 0);
                    HCSM_UNDERLINESHAPE.SetRadioBool((flag & 0x2000) != 0);
                    HCSM_UNDERLINECOLOR.SetRadioBool((flag & 0x4000) != 0);
                    HCSM_OUTLINETYPE.SetRadioBool((flag & 0x8000) != 0);
                    HCSM_SHADOWTYPE.SetRadioBool((flag & 0x10000) != 0);
                    HCSM_SHADOWCOLOR.SetRadioBool((flag & 0x20000) != 0);
                    HCSM_SHADOWOFFSETX.SetRadioBool((flag & 0x40000) != 0);
                    HCSM_SHADOWOFFSETY.SetRadioBool((flag & 0x80000) != 0);
                    HCSM_STRIKEOUTTYPE.SetRadioBool((flag & 0x100000) != 0);
                    HCSM_DIACSYMMARK.SetRadioBool((flag & 0x200000) != 0);
                    HCSM_STRIKEOUTSHAPE.SetRadioBool((flag & 0x400000) != 0);
                    HCSM_STRIKEOUTCOLOR.SetRadioBool((flag & 0x800000) != 0);
                    HCSM_LANGSHAPE.SetRadioBool((flag & 0x1000000) != 0);

                    // The face and extended masks are shown only as hex; unlike 16481, their bits
                    // are not split into radios.
                    HCLITID_CS_FACE_MASK.SetText(charSet.ItemExist(16482) ? charSet.GetInt(16482).ToString("X8") : "없음");
                    HCLITID_CS_EXT_MASK.SetText(charSet.ItemExist(16483) ? charSet.GetInt(16483).ToString("X8") : "없음");
                    // From 16497 on, the per-attribute values are shown in decimal. The exceptions
                    // are the color items (16507, 16508, 16510, 16513 and 16520), which use X8
                    // like the masks.
                    HCLITID_CS_BOLD.SetText(charSet.ItemExist(16497) ? charSet.GetInt(16497).ToString() : "없음");
                    HCLITID_CS_ITALIC.SetText(charSet.ItemExist(16498) ? charSet.GetInt(16498).ToString() : "없음");
                    HCLITID_CS_SMALL_CAPS.SetText(charSet.ItemExist(16499) ? charSet.GetInt(16499).ToString() : "없음");
                    HCLITID_CS_EMBOSS.SetText(charSet.ItemExist(16500) ? charSet.GetInt(16500).ToString() : "없음");
                    HCLITID_CS_ENGRAVE.SetText(charSet.ItemExist(16501) ? charSet.GetInt(16501).ToString() : "없음");
                    HCLITID_CS_SUPERSCRIPT.SetText(charSet.ItemExist(16502) ? charSet.GetInt(16502).ToString() : "없음");
                    HCLITID_CS_SUBSCRIPT.SetText(charSet.ItemExist(16503) ? charSet.GetInt(16503).ToString() : "없음");
                    HCLITID_CS_UNDERLINE_TYPE.SetText(charSet.ItemExist(16504) ? charSet.GetInt(16504).ToString() : "없음");
                    HCLITID_CS_OUTLINE_TYPE.SetText(charSet.ItemExist(16505) ? charSet.GetInt(16505).ToString() : "없음");
                    HCLITID_CS_SHADOW_TYPE.SetText(charSet.ItemExist(16506) ? charSet.GetInt(16506).ToString() : "없음");
                    HCLITID_CS_TEXT_COLOR.SetText(charSet.ItemExist(16507) ? charSet.GetInt(16507).ToString("X8") : "없음");
                    HCLITID_CS_SHADE_COLOR.SetText(charSet.ItemExist(16508) ? charSet.GetInt(16508).ToString("X8") : "없음");
                    HCLITID_CS_UNDERLINE_SHAPE.SetText(charSet.ItemExist(16509) ? charSet.GetInt(16509).ToString() : "없음");
                    HCLITID_CS_UNDERLINE_COLOR.SetText(charSet.ItemExist(16510) ? charSet.GetInt(16510).ToString("X8") : "없음");
                    HCLITID_CS_SHADOW_OFFSET_X.SetText(charSet.ItemExist(16511) ? charSet.GetInt(16511).ToString() : "없음");
                    HCLITID_CS_SHADOW_OFFSET_Y.SetText(charSet.ItemExist(16512) ? charSet.GetInt(16512).ToString() : "없음");
                    HCLITID_CS_SHADOW_COLOR.SetText(charSet.ItemExist(16513) ? charSet.GetInt(16513).ToString("X8") : "없음");
                    HCLITID_CS_STRIKEOUT_TYPE.SetText(charSet.ItemExist(16514) ? charSet.GetInt(16514).ToString() : "없음");
                    HCLITID_CS_DIAC_SYM_MARK.SetText(charSet.ItemExist(16515) ? charSet.GetInt(16515).ToString() : "없음");
                    HCLITID_CS_USE_FONTSPACE.SetText(charSet.ItemExist(16516) ? charSet.GetInt(16516).ToString() : "없음");
                    HCLITID_CS_USE_KERNING.SetText(charSet.ItemExist(16517) ? charSet.GetInt(16517).ToString() : "없음");
                    HCLITID_CS_HEIGHT.SetText(charSet.ItemExist(16518) ? charSet.GetInt(16518).ToString() : "없음");
                    HCLITID_CS_STRIKEOUT_SHAPE.SetText(charSet.ItemExist(16519) ? charSet.GetInt(16519).ToString() : "없음");
                    HCLITID_CS_STRIKEOUT_COLOR.SetText(charSet.ItemExist(16520) ? charSet.GetInt(16520).ToString("X8") : "없음");
                    HCLITID_CS_TEXT_DEFAULT.SetText(charSet.ItemExist(16521) ? charSet.GetInt(16521).ToString() : "없음");
                }
            }
        }

        /// <summary>
        /// Fills the paragraph-shape panel from nested item 23043 and, again, writes nothing when
        /// that item is missing or null. Every value here is shown in decimal; none is shown in
        /// hex.
        /// </summary>
        private void UpdateParaShape(TalretecParameterSetModule.TalretecParameterSet set)
        {
            if (set.ItemExist(23043))
            {
                TalretecParameterSetModule.TalretecParameterSet paraSet = set.GetItemSet(23043);
                if (paraSet != null)
                {
                    // The ids read here run 16386–16393, 16400–16409, 16416–16425 and 16432. Item
                    // 16385 is not read from this set.
                    HCLITID_PS_LEFT_MARGIN.SetText(paraSet.ItemExist(16386) ? paraSet.GetInt(16386).ToString() : "없음");
                    HCLITID_PS_RIGHT_MARGIN.SetText(paraSet.ItemExist(16387) ? paraSet.GetInt(16387).ToString() : "없음");
                    HCLITID_PS_INDENTATION.SetText(paraSet.ItemExist(16388) ? paraSet.GetInt(16388).ToString() : "없음");
                    HCLITID_PS_PREV_SPACING.SetText(paraSet.ItemExist(16389) ? paraSet.GetInt(16389).ToString() : "없음");
                    HCLITID_PS_NEXT_SPACING.SetText(paraSet.ItemExist(16390) ? paraSet.GetInt(16390).ToString() : "없음");
                    HCLITID_PS_LINE_SPACING_TYPE.SetText(paraSet.ItemExist(16391) ? paraSet.GetInt(16391).ToString() : "없음");
                    HCLITID_PS_LINE_SPACING.SetText(paraSet.ItemExist(16392) ? paraSet.GetInt(16392).ToString() : "없음");
                    HCLITID_PS_ALIGN_TYPE.SetText(paraSet.ItemExist(16393) ? paraSet.GetInt(16393).ToString() : "없음");
                    HCLITID_PS_BREAK_LATIN_WORD.SetText(paraSet.ItemExist(16400) ? paraSet.GetInt(16400).ToString() : "없음");
                    HCLITID_PS_BREAK_NON_LATIN_WORD.SetText(paraSet.ItemExist(16401) ? paraSet.GetInt(16401).ToString() : "없음");
                    HCLITID_PS_SNAP_TO_GRID.SetText(paraSet.ItemExist(16402) ? paraSet.GetInt(16402).ToString() : "없음");
                    HCLITID_PS_CONDENSE.SetText(paraSet.ItemExist(16403) ? paraSet.GetInt(16403).ToString() : "없음");
                    HCLITID_PS_WIDOW_ORPHAN.SetText(paraSet.ItemExist(16404) ? paraSet.GetInt(16404).ToString() : "없음");
                    HCLITID_PS_KEEP_WITH_NEXT.SetText(paraSet.ItemExist(16405) ? paraSet.GetInt(16405).ToString() : "없음");
                    HCLITID_PS_KEEP_LINES_TOGETHER.SetText(paraSet.ItemExist(16406) ? paraSet.GetInt(16406).ToString() : "없음");
                    HCLITID_PS_PAGE_BREAK_BEFORE.SetText(paraSet.ItemExist(16407) ? paraSet.GetInt(16407).ToString() : "없음");
                    HCLITID_PS_TEXT_ALIGNMENT.SetText(paraSet.ItemExist(16408) ? paraSet.GetInt(16408).ToString() : "없음");
                    HCLITID_PS_FONT_LINE_HEIGHT.SetText(paraSet.ItemExist(16409) ? paraSet.GetInt(16409).ToString() : "없음");
                    HCLITID_PS_HEADING_TYPE.SetText(paraSet.ItemExist(16416) ? paraSet.GetInt(16416).ToString() : "없음");
                    HCLITID_PS_LEVEL.SetText(paraSet.ItemExist(16417) ? paraSet.GetInt(16417).ToString() : "없음");
                    HCLITID_PS_BORDER_CONNECT.SetText(paraSet.ItemExist(16418) ? paraSet.GetInt(16418).ToString() : "없음");
                    HCLITID_PS_BORDER_TEXT.SetText(paraSet.ItemExist(16419) ? paraSet.GetInt(16419).ToString() : "없음");
                    HCLITID_PS_BORDER_OFFSET_LEFT.SetText(paraSet.ItemExist(16420) ? paraSet.GetInt(16420).ToString() : "없음");
                    HCLITID_PS_BORDER_OFFSET_RIGHT.SetText(paraSet.ItemExist(16421) ? paraSet.GetInt(16421).ToString() : "없음");
                    HCLITID_PS_BORDER_OFFSET_TOP.SetText(paraSet.ItemExist(16422) ? paraSet.GetInt(16422).ToString() : "없음");
                    HCLITID_PS_BORDER_OFFSET_BOTTOM.SetText(paraSet.ItemExist(16423) ? paraSet.GetInt(16423).ToString() : "없음");
                    HCLITID_PS_TAIL_TYPE.SetText(paraSet.ItemExist(16424) ? paraSet.GetInt(16424).ToString() : "없음");
                    HCLITID_PS_LINE_WRAP.SetText(paraSet.ItemExist(16425) ? paraSet.GetInt(16425).ToString() : "없음");
                    HCLITID_PS_TEXT_DIRECTION.SetText(paraSet.ItemExist(16432) ? paraSet.GetInt(16432).ToString() : "없음");
                }
            }
        }

        /// <summary>
        /// Shared Checked handler for the three panel check boxes, chosen by the control's Name.
        /// Setting a column to 1* makes it share the width equally with the other star columns:
        /// with two panels checked each gets half, with three each gets a third. A sender that is
        /// not a CheckBox turns the as-cast into null, and the Name access then throws.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Any name other than the three listed falls through the switch and changes nothing.
            switch ((sender as CheckBox).Name)
            {
                case "PART_CHECKED_CS":
                    PART_ColDef_CS.Width = new GridLength(1, GridUnitType.Star);
                    break;

                case "PART_CHECKED_PS":
                    PART_ColDef_PS.Width = new GridLength(1, GridUnitType.Star);
                    break;

                case "PART_CHECKED_FI":
                    PART_ColDef_FI.Width = new GridLength(1, GridUnitType.Star);
                    break;
            }
        }
        /// <summary>
        /// Despite its name, this handles unchecking for all three boxes by switching on Name. It
        /// keeps at least one panel visible: if the other two boxes are both unchecked, the sender
        /// is checked again and the method returns before its column is shrunk. Example: only FI is
        /// shown and the user clears it; CS and PS are false, so FI is re-checked and its width
        /// stays 1*.
        /// </summary>
        private void PART_CHECKED_CS_Unchecked(object sender, RoutedEventArgs e)
        {
            switch ((sender as CheckBox).Name)
            {
                case "PART_CHECKED_CS":
                    {
                        // A null IsChecked does not equal false, so an indeterminate box counts as
                        // showing its panel in this test.
                        if ((PART_CHECKED_PS.IsChecked == false) && (PART_CHECKED_FI.IsChecked == false))
                        {
                            (sender as CheckBox).IsChecked = true;
                            // Setting IsChecked back to true raises the Checked event again.
                            // Returning here skips the 0* width below, so the column never
                            // collapses, not even briefly.
                            return;
                        }
                        // A width of 0* gives the column no space, which hides the panel while its
                        // controls still exist and are still filled by Update.
                        PART_ColDef_CS.Width = new GridLength(0, GridUnitType.Star);
                    }
                    break;

                case "PART_CHECKED_PS":
                    {
                        // Same rule as for CS, but testing the FI and CS boxes.
                        if ((PART_CHECKED_FI.IsChecked == false) && (PART_CHECKED_CS.IsChecked == false))
                        {
                            (sender as CheckBox).IsChecked = true;
                            return;
                        }
                        PART_ColDef_PS.Width = new GridLength(0, GridUnitType.Star);
                    }
                    break;

                case "PART_CHECKED_FI":
                    {
                        // Same rule again, testing the CS and PS boxes.
                        if ((PART_CHECKED_CS.IsChecked == false) && (PART_CHECKED_PS.IsChecked == false))
                        {
                            (sender as CheckBox).IsChecked = true;
                            return;
                        }
                        PART_ColDef_FI.Width = new GridLength(0, GridUnitType.Star);
                    }
                    break;
            }
        }

        #region CHARGET
        /// <summary>
        /// Queries by the number typed into PART_1. A parsed value goes into item 0, then the three
        /// panels are refreshed and PART_1 to PART_4 are rewritten from the same set. Text that
        /// does not parse as an int, such as an empty box or "12a", makes the click do nothing.
        /// UpdateTheOthers is not called, so the R, C, active-format and PART_9 fields keep their
        /// earlier values.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            TalretecParameterSetModule.TalretecParameterSet set = new TalretecParameterSetModule.TalretecParameterSet(1098);
            int charint = 0;
            if (int.TryParse(PART_1.PART_ValueString.Text, out charint))
            {
                set.SetInt(0, 5, charint);
                UpdateFormatInfo(set);
                UpdateCharShape(set);
                UpdateParaShape(set);

                // These are written again here because UpdateFormatInfo only sets them when item
                // 23041 exists. PART_1 itself is overwritten with item 1, so the typed input is
                // replaced by the read-back value or the placeholder.
                PART_1.SetText(set.ItemExist(1) ? set.GetInt(1).ToString() : "없음");
                PART_2.SetRadioBool(set.ItemExist(2) ? set.GetInt(2) == 1 : false);
                PART_3.SetText(set.ItemExist(3) ? set.GetInt(3).ToString() : "없음");
                PART_4.SetText(set.ItemExist(4) ? set.GetInt(4).ToString() : "없음");
            }
        }
        /// <summary>
        /// Compares two formats, and both boxes must parse as ints. Because &amp;&amp; stops at the
        /// first failure, a bad first box means neither item is written. The values go into items 5
        /// and 6, and the result is read from item 7. No panel is refreshed by this button.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            TalretecParameterSetModule.TalretecParameterSet set = new TalretecParameterSetModule.TalretecParameterSet(1098);
            int format1, format2;
            format1 = format2 = 0;
            if (int.TryParse(PART_FormatCompare1.Text, out format1) && int.TryParse(PART_FormatCompare2.Text, out format2))
            {
                set.SetInt(5, 5, format1);
                set.SetInt(6, 5, format2);

                // When item 7 is missing, this box shows its own placeholder, which differs from
                // the one the panels use.
                PART_FormatCompareRes.Text = set.ItemExist(7) ? set.GetInt(7).ToString() : "비교불가";
            }
        }
        /// <summary>
        /// Queries by row and column. Both PART_9 and PART_9_1 must parse, and the values then go
        /// into items 9 and 91 on a fresh set. The panels and PART_1 to PART_4 are refreshed as in
        /// Button_Click. The two input fields are then overwritten with items 9 and 91 as read
        /// back, or with the placeholder when those items are absent.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            TalretecParameterSetModule.TalretecParameterSet set = new TalretecParameterSetModule.TalretecParameterSet(1098);
            int row, col;
            row = col = 0;
            // int.TryParse with default styles accepts surrounding white space and a leading sign
            // and uses the current culture, so " 3 " parses as 3 and "-1" as -1. A value outside
            // the int range, such as 3000000000, fails and the click does nothing.
            if (int.TryParse(PART_9.PART_ValueString.Text, out row) && int.TryParse(PART_9_1.PART_ValueString.Text, out col))
            {
                set.SetInt(9, 5, row);
                set.SetInt(91, 5, col);

                UpdateFormatInfo(set);
                UpdateCharShape(set);
                UpdateParaShape(set);

                PART_1.SetText(set.ItemExist(1) ? set.GetInt(1).ToString() : "없음");
                PART_2.SetRadioBool(set.ItemExist(2) ? set.GetInt(2) == 1 : false);
                PART_3.SetText(set.ItemExist(3) ? set.GetInt(3).ToString() : "없음");
                PART_4.SetText(set.ItemExist(4) ? set.GetInt(4).ToString() : "없음");
                // UpdateTheOthers also writes these two fields, but it is not called here, so they
                // are refreshed directly from the same set.
                PART_9.SetText(set.ItemExist(9) ? set.GetInt(9).ToString() : "없음");
                PART_9_1.SetText(set.ItemExist(91) ? set.GetInt(91).ToString() : "없음");
            }
        }
        #endregion
    }
}
