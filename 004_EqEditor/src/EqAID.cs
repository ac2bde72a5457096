/*
 * Defines the numeric action IDs that the equation editor uses to tell its commands apart. Most
 * IDs sit in one block that starts at 0xd600 and runs past 0xd818. A few sit lower, in
 * 0x83F8–0x83FE. Each kind of item has a base ID, such as SUM, REL or MATRIX, and a contiguous run
 * of numbered variants further up. EqEditorCommandManager.InitCommands attaches some of these IDs
 * to named commands, and GetCommand later finds a command by matching them. An ID that two
 * commands share, or a renumbered one, changes which command that lookup returns.
 */
namespace EqEditor
{
    /// <summary>
    /// Has no access modifier, so it is internal to the assembly. It holds only const ints, and C#
    /// copies const values into every caller at compile time, so a changed value reaches code in
    /// other assemblies only after they are recompiled.
    /// </summary>
    class EqAID
    {
            // all EqEditor ActionID starting value
    public const int HNCAID_EQ_START                = 0xd600;            // 54784

    /// <summary>
    /// Has the same value, 0xd600, as HNCAID_EQ_START, so the number alone cannot tell the two
    /// apart. Only DECORATOR is passed to Set in InitCommands, where it is bound to
    /// "EqDecoratorList".
    /// </summary>
    public const int HNCAID_EQ_DECORATOR            = 0xd600;
    /// <summary>
    /// The base IDs run 0xd600 through 0xd60a with no gaps. InitCommands binds the bases of SUM,
    /// INTEGRAL, LIM, REL, PAREN and MATRIX to "...List" commands. It binds one numbered variant
    /// from each group (SUM1, INTEGRAL1, LIM1, REL3, PAREN1, MATRIX5) to the single command of the
    /// same kind.
    /// </summary>
    public const int HNCAID_EQ_OVER                 = 0xd601;
    public const int HNCAID_EQ_SQRT                 = 0xd602;
    public const int HNCAID_EQ_SUM                  = 0xd603;
    public const int HNCAID_EQ_INTEGRAL             = 0xd604;
    public const int HNCAID_EQ_LIM                  = 0xd605;
    public const int HNCAID_EQ_REL                  = 0xd606;
    public const int HNCAID_EQ_PAREN                = 0xd607;
    public const int HNCAID_EQ_CASES                = 0xd608;
    public const int HNCAID_EQ_PILES                = 0xd609;
    public const int HNCAID_EQ_MATRIX               = 0xd60a;

    public const int HNCAID_EQ_AMP                  = 0xd60b;
    public const int HNCAID_EQ_ENTER                = 0xd60c;

    /// <summary>
    /// These four matrix row and column IDs, and the zoom, edit and table IDs below, are passed to
    /// Set with an empty command name, unlike their named neighbours.
    /// </summary>
    public const int HNCAID_EQ_MATRIX_ADD_ROW       = 0xd60d;
    public const int HNCAID_EQ_MATRIX_ADD_COL       = 0xd60e;
    public const int HNCAID_EQ_MATRIX_DEL_ROW       = 0xd60f;
    public const int HNCAID_EQ_MATRIX_DEL_COL       = 0xd610;

    public const int HNCAID_EQ_ZOOM_MINUS           = 0xd611;
    public const int HNCAID_EQ_ZOOM_PLUS            = 0xd612;
    public const int HNCAID_EQ_ZOOM_DEFAULT         = 0xd613;

    /// <summary>
    /// GO_LEFT and GO_RIGHT are bound to the named commands "EqGoLeft" and "EqGoRight". GO_UP and
    /// GO_DOWN, at 0xd808 and 0xd809, are set with empty names.
    /// </summary>
    public const int HNCAID_EQ_GO_LEFT              = 0xd614;
    public const int HNCAID_EQ_GO_RIGHT             = 0xd615;

    public const int HNCAID_EQ_EDIT_1               = 0xd616;
    public const int HNCAID_EQ_EDIT_2               = 0xd617;

    public const int HNCAID_EQ_EXIT                 = 0xd618;

    public const int HNCAID_EQ_CHAR_TABLE           = 0xd619;
    public const int HNCAID_EQ_OPER_TABLE           = 0xd61a;

    /// <summary>
    /// The three Greek bases are bound to the upper-case, lower-case and symbol list commands, in
    /// that order. Their numbered entries start at 0xd74d in three groups.
    /// </summary>
    public const int HNCAID_EQ_GREEK_1              = 0xd61b;
    public const int HNCAID_EQ_GREEK_2              = 0xd61c;
    public const int HNCAID_EQ_GREEK_3              = 0xd61d;

    /// <summary>
    /// These four symbol bases are bound to the set, arithmetic, arrow and miscellaneous list
    /// commands. Their numbered entries fill 0xd78c through 0xd802 without a gap.
    /// </summary>
    public const int HNCAID_EQ_SET_SYMBOL           = 0xd61e;
    public const int HNCAID_EQ_ARITH_SYMBOL         = 0xd61f;
    public const int HNCAID_EQ_ARROW_SYMBOL         = 0xd620;
    public const int HNCAID_EQ_ETC_SYMBOL           = 0xd621;
    /// <summary>
    /// 0xd623 through 0xd627 are not assigned in this class, so the next ID jumps to 0xd628.
    /// </summary>
    public const int HNCAID_EQ_TEXT_SIZE            = 0xd622;
    public const int HNCAID_EQ_LINEMODE_CHAR        = 0xd628;
    public const int HNCAID_EQ_LINEMODE_LINE        = 0xd629;

    /// <summary>
    /// Sits alone at 0xd630. The values 0xd62a–0xd62f between it and LINEMODE_LINE are unused here.
    /// </summary>
    public const int HNCAID_EQ_INPUT_CODE_TABLE     = 0xd630;

    /// <summary>
    /// LONGDIV, LADDER and SLADDER each map straight to one named command. None of them has a List
    /// base or numbered variants.
    /// </summary>
    public const int HNCAID_EQ_LONGDIV              = 0xd631;
    public const int HNCAID_EQ_LADDER               = 0xd632;
    public const int HNCAID_EQ_SLADDER              = 0xd633;

    /// <summary>
    /// 0xd640. 0xd641 is skipped before SUP at 0xd642. InitCommands binds this to "EqChangeEditor",
    /// the only named binding inside the block of empty-name calls.
    /// </summary>
    public const int HNCAID_EQ_CHANGE_EDITOR        = 0xd640;

    /// <summary>
    /// Only SUP is passed to Set, where it is bound to "EqSubSupList". SUB has no binding in
    /// InitCommands.
    /// </summary>
    public const int HNCAID_EQ_SUP                  = 0xd642;
    public const int HNCAID_EQ_SUB                  = 0xd643;

    /// <summary>
    /// LSUB comes before LSUP in value, the reverse of SUP and SUB just above.
    /// </summary>
    public const int HNCAID_EQ_LSUB                 = 0xd644;
    public const int HNCAID_EQ_LSUP                 = 0xd645;

    public const int HNCAID_EQ_UNDEROVER            = 0xd646;

    /// <summary>
    /// Thirteen decorator variants occupy 0xd680 through 0xd68c. DECORATOR1 is the one bound to
    /// "EqVec".
    /// </summary>
    public const int HNCAID_EQ_DECORATOR1           = 0xd680;
    public const int HNCAID_EQ_DECORATOR2           = 0xd681;
    public const int HNCAID_EQ_DECORATOR3           = 0xd682;
    public const int HNCAID_EQ_DECORATOR4           = 0xd683;
    public const int HNCAID_EQ_DECORATOR5           = 0xd684;
    public const int HNCAID_EQ_DECORATOR6           = 0xd685;
    public const int HNCAID_EQ_DECORATOR7           = 0xd686;
    public const int HNCAID_EQ_DECORATOR8           = 0xd687;
    public const int HNCAID_EQ_DECORATOR9           = 0xd688;
    public const int HNCAID_EQ_DECORATOR10          = 0xd689;
    public const int HNCAID_EQ_DECORATOR11          = 0xd68a;
    public const int HNCAID_EQ_DECORATOR12          = 0xd68b;
    public const int HNCAID_EQ_DECORATOR13          = 0xd68c;


    /// <summary>
    /// Fifteen values, 0xd706 through 0xd714. The next group starts at 0xd71b, so 0xd715–0xd71a are
    /// unassigned.
    /// </summary>
    public const int HNCAID_EQ_SUM1                 = 0xd706;
    public const int HNCAID_EQ_SUM2                 = 0xd707;
    public const int HNCAID_EQ_SUM3                 = 0xd708;
    public const int HNCAID_EQ_SUM4                 = 0xd709;
    public const int HNCAID_EQ_SUM5                 = 0xd70a;
    public const int HNCAID_EQ_SUM6                 = 0xd70b;
    public const int HNCAID_EQ_SUM7                 = 0xd70c;
    public const int HNCAID_EQ_SUM8                 = 0xd70d;
    public const int HNCAID_EQ_SUM9                 = 0xd70e;
    public const int HNCAID_EQ_SUM10                = 0xd70f;
    public const int HNCAID_EQ_SUM11                = 0xd710;
    public const int HNCAID_EQ_SUM12                = 0xd711;
    public const int HNCAID_EQ_SUM13                = 0xd712;
    public const int HNCAID_EQ_SUM14                = 0xd713;
    public const int HNCAID_EQ_SUM15                = 0xd714;


    /// <summary>
    /// INTEGRAL1–6 (0xd71b–0xd720) begin a stretch with no holes that runs through
    /// HNCAID_EQ_TEXT_COLOR at 0xd803. Adding an entry inside any group from here on means
    /// renumbering every later constant.
    /// </summary>
    public const int HNCAID_EQ_INTEGRAL1            = 0xd71b;
    public const int HNCAID_EQ_INTEGRAL2            = 0xd71c;
    public const int HNCAID_EQ_INTEGRAL3            = 0xd71d;
    public const int HNCAID_EQ_INTEGRAL4            = 0xd71e;
    public const int HNCAID_EQ_INTEGRAL5            = 0xd71f;
    public const int HNCAID_EQ_INTEGRAL6            = 0xd720;


    /// <summary>
    /// Eight values, 0xd721 through 0xd728, directly after INTEGRAL6.
    /// </summary>
    public const int HNCAID_EQ_LIM1                 = 0xd721;
    public const int HNCAID_EQ_LIM2                 = 0xd722;
    public const int HNCAID_EQ_LIM3                 = 0xd723;
    public const int HNCAID_EQ_LIM4                 = 0xd724;
    public const int HNCAID_EQ_LIM5                 = 0xd725;
    public const int HNCAID_EQ_LIM6                 = 0xd726;
    public const int HNCAID_EQ_LIM7                 = 0xd727;
    public const int HNCAID_EQ_LIM8                 = 0xd728;

    /// <summary>
    /// Fourteen values, 0xd729 through 0xd736. REL3 (0xd72b) is bound to "EqRel".
    /// </summary>
    public const int HNCAID_EQ_REL1                 = 0xd729;
    public const int HNCAID_EQ_REL2                 = 0xd72a;
    public const int HNCAID_EQ_REL3                 = 0xd72b;
    public const int HNCAID_EQ_REL4                 = 0xd72c;
    public const int HNCAID_EQ_REL5                 = 0xd72d;
    public const int HNCAID_EQ_REL6                 = 0xd72e;
    public const int HNCAID_EQ_REL7                 = 0xd72f;
    public const int HNCAID_EQ_REL8                 = 0xd730;
    public const int HNCAID_EQ_REL9                 = 0xd731;
    public const int HNCAID_EQ_REL10                = 0xd732;
    public const int HNCAID_EQ_REL11                = 0xd733;
    public const int HNCAID_EQ_REL12                = 0xd734;
    public const int HNCAID_EQ_REL13                = 0xd735;
    public const int HNCAID_EQ_REL14                = 0xd736;


    /// <summary>
    /// Ten values, 0xd737 through 0xd740.
    /// </summary>
    public const int HNCAID_EQ_PAREN1               = 0xd737;
    public const int HNCAID_EQ_PAREN2               = 0xd738;
    public const int HNCAID_EQ_PAREN3               = 0xd739;
    public const int HNCAID_EQ_PAREN4               = 0xd73a;
    public const int HNCAID_EQ_PAREN5               = 0xd73b;
    public const int HNCAID_EQ_PAREN6               = 0xd73c;
    public const int HNCAID_EQ_PAREN7               = 0xd73d;
    public const int HNCAID_EQ_PAREN8               = 0xd73e;
    public const int HNCAID_EQ_PAREN9               = 0xd73f;
    public const int HNCAID_EQ_PAREN10              = 0xd740;


    /// <summary>
    /// Twelve values, 0xd741 through 0xd74c. MATRIX5 (0xd745) is bound to "EqMatrix".
    /// </summary>
    public const int HNCAID_EQ_MATRIX1              = 0xd741;
    public const int HNCAID_EQ_MATRIX2              = 0xd742;
    public const int HNCAID_EQ_MATRIX3              = 0xd743;
    public const int HNCAID_EQ_MATRIX4              = 0xd744;
    public const int HNCAID_EQ_MATRIX5              = 0xd745;
    public const int HNCAID_EQ_MATRIX6              = 0xd746;
    public const int HNCAID_EQ_MATRIX7              = 0xd747;
    public const int HNCAID_EQ_MATRIX8              = 0xd748;
    public const int HNCAID_EQ_MATRIX9              = 0xd749;
    public const int HNCAID_EQ_MATRIX10             = 0xd74a;
    public const int HNCAID_EQ_MATRIX11             = 0xd74b;
    public const int HNCAID_EQ_MATRIX12             = 0xd74c;

    /// <summary>
    /// Each name's suffix is group times 100 plus the position in the group, so GREEK_101 is the
    /// first of group 1. Group 1 has 24 values, 0xd74d through 0xd764.
    /// </summary>
    public const int HNCAID_EQ_GREEK_101            = 0xd74d;
    public const int HNCAID_EQ_GREEK_102            = 0xd74e;
    public const int HNCAID_EQ_GREEK_103            = 0xd74f;
    public const int HNCAID_EQ_GREEK_104            = 0xd750;
    public const int HNCAID_EQ_GREEK_105            = 0xd751;
    public const int HNCAID_EQ_GREEK_106            = 0xd752;
    public const int HNCAID_EQ_GREEK_107            = 0xd753;
    public const int HNCAID_EQ_GREEK_108            = 0xd754;
    public const int HNCAID_EQ_GREEK_109            = 0xd755;
    public const int HNCAID_EQ_GREEK_110            = 0xd756;
    public const int HNCAID_EQ_GREEK_111            = 0xd757;
    public const int HNCAID_EQ_GREEK_112            = 0xd758;
    public const int HNCAID_EQ_GREEK_113            = 0xd759;
    public const int HNCAID_EQ_GREEK_114            = 0xd75a;
    public const int HNCAID_EQ_GREEK_115            = 0xd75b;
    public const int HNCAID_EQ_GREEK_116            = 0xd75c;
    public const int HNCAID_EQ_GREEK_117            = 0xd75d;
    public const int HNCAID_EQ_GREEK_118            = 0xd75e;
    public const int HNCAID_EQ_GREEK_119            = 0xd75f;
    public const int HNCAID_EQ_GREEK_120            = 0xd760;
    public const int HNCAID_EQ_GREEK_121            = 0xd761;
    public const int HNCAID_EQ_GREEK_122            = 0xd762;
    public const int HNCAID_EQ_GREEK_123            = 0xd763;
    public const int HNCAID_EQ_GREEK_124            = 0xd764;

    /// <summary>
    /// Group 2 also has 24 values, 0xd765 through 0xd77c, and continues straight on from GREEK_124.
    /// </summary>
    public const int HNCAID_EQ_GREEK_201            = 0xd765;
    public const int HNCAID_EQ_GREEK_202            = 0xd766;
    public const int HNCAID_EQ_GREEK_203            = 0xd767;
    public const int HNCAID_EQ_GREEK_204            = 0xd768;
    public const int HNCAID_EQ_GREEK_205            = 0xd769;
    public const int HNCAID_EQ_GREEK_206            = 0xd76a;
    public const int HNCAID_EQ_GREEK_207            = 0xd76b;
    public const int HNCAID_EQ_GREEK_208            = 0xd76c;
    public const int HNCAID_EQ_GREEK_209            = 0xd76d;
    public const int HNCAID_EQ_GREEK_210            = 0xd76e;
    public const int HNCAID_EQ_GREEK_211            = 0xd76f;
    public const int HNCAID_EQ_GREEK_212            = 0xd770;
    public const int HNCAID_EQ_GREEK_213            = 0xd771;
    public const int HNCAID_EQ_GREEK_214            = 0xd772;
    public const int HNCAID_EQ_GREEK_215            = 0xd773;
    public const int HNCAID_EQ_GREEK_216            = 0xd774;
    public const int HNCAID_EQ_GREEK_217            = 0xd775;
    public const int HNCAID_EQ_GREEK_218            = 0xd776;
    public const int HNCAID_EQ_GREEK_219            = 0xd777;
    public const int HNCAID_EQ_GREEK_220            = 0xd778;
    public const int HNCAID_EQ_GREEK_221            = 0xd779;
    public const int HNCAID_EQ_GREEK_222            = 0xd77a;
    public const int HNCAID_EQ_GREEK_223            = 0xd77b;
    public const int HNCAID_EQ_GREEK_224            = 0xd77c;


    /// <summary>
    /// Group 3 is shorter, with 15 values, 0xd77d through 0xd78b.
    /// </summary>
    public const int HNCAID_EQ_GREEK_301            = 0xd77d;
    public const int HNCAID_EQ_GREEK_302            = 0xd77e;
    public const int HNCAID_EQ_GREEK_303            = 0xd77f;
    public const int HNCAID_EQ_GREEK_304            = 0xd780;
    public const int HNCAID_EQ_GREEK_305            = 0xd781;
    public const int HNCAID_EQ_GREEK_306            = 0xd782;
    public const int HNCAID_EQ_GREEK_307            = 0xd783;
    public const int HNCAID_EQ_GREEK_308            = 0xd784;
    public const int HNCAID_EQ_GREEK_309            = 0xd785;
    public const int HNCAID_EQ_GREEK_310            = 0xd786;
    public const int HNCAID_EQ_GREEK_311            = 0xd787;
    public const int HNCAID_EQ_GREEK_312            = 0xd788;
    public const int HNCAID_EQ_GREEK_313            = 0xd789;
    public const int HNCAID_EQ_GREEK_314            = 0xd78a;
    public const int HNCAID_EQ_GREEK_315            = 0xd78b;

    /// <summary>
    /// Thirty-four values, 0xd78c through 0xd7ad.
    /// </summary>
    public const int HNCAID_EQ_SET_SYMBOL1          = 0xd78c;
    public const int HNCAID_EQ_SET_SYMBOL2          = 0xd78d;
    public const int HNCAID_EQ_SET_SYMBOL3          = 0xd78e;
    public const int HNCAID_EQ_SET_SYMBOL4          = 0xd78f;
    public const int HNCAID_EQ_SET_SYMBOL5          = 0xd790;
    public const int HNCAID_EQ_SET_SYMBOL6          = 0xd791;
    public const int HNCAID_EQ_SET_SYMBOL7          = 0xd792;
    public const int HNCAID_EQ_SET_SYMBOL8          = 0xd793;
    public const int HNCAID_EQ_SET_SYMBOL9          = 0xd794;
    public const int HNCAID_EQ_SET_SYMBOL10         = 0xd795;
    public const int HNCAID_EQ_SET_SYMBOL11         = 0xd796;
    public const int HNCAID_EQ_SET_SYMBOL12         = 0xd797;
    public const int HNCAID_EQ_SET_SYMBOL13         = 0xd798;
    public const int HNCAID_EQ_SET_SYMBOL14         = 0xd799;
    public const int HNCAID_EQ_SET_SYMBOL15         = 0xd79a;
    public const int HNCAID_EQ_SET_SYMBOL16         = 0xd79b;
    public const int HNCAID_EQ_SET_SYMBOL17         = 0xd79c;
    public const int HNCAID_EQ_SET_SYMBOL18         = 0xd79d;
    public const int HNCAID_EQ_SET_SYMBOL19         = 0xd79e;
    public const int HNCAID_EQ_SET_SYMBOL20         = 0xd79f;
    public const int HNCAID_EQ_SET_SYMBOL21         = 0xd7a0;
    public const int HNCAID_EQ_SET_SYMBOL22         = 0xd7a1;
    public const int HNCAID_EQ_SET_SYMBOL23         = 0xd7a2;
    public const int HNCAID_EQ_SET_SYMBOL24         = 0xd7a3;
    public const int HNCAID_EQ_SET_SYMBOL25         = 0xd7a4;
    public const int HNCAID_EQ_SET_SYMBOL26         = 0xd7a5;
    public const int HNCAID_EQ_SET_SYMBOL27         = 0xd7a6;
    public const int HNCAID_EQ_SET_SYMBOL28         = 0xd7a7;
    public const int HNCAID_EQ_SET_SYMBOL29         = 0xd7a8;
    public const int HNCAID_EQ_SET_SYMBOL30         = 0xd7a9;
    public const int HNCAID_EQ_SET_SYMBOL31         = 0xd7aa;
    public const int HNCAID_EQ_SET_SYMBOL32         = 0xd7ab;
    public const int HNCAID_EQ_SET_SYMBOL33         = 0xd7ac;
    public const int HNCAID_EQ_SET_SYMBOL34         = 0xd7ad;


    /// <summary>
    /// Thirty-eight values, 0xd7ae through 0xd7d3.
    /// </summary>
    public const int HNCAID_EQ_ARITH_SYMBOL1        = 0xd7ae;
    public const int HNCAID_EQ_ARITH_SYMBOL2        = 0xd7af;
    public const int HNCAID_EQ_ARITH_SYMBOL3        = 0xd7b0;
    public const int HNCAID_EQ_ARITH_SYMBOL4        = 0xd7b1;
    public const int HNCAID_EQ_ARITH_SYMBOL5        = 0xd7b2;
    public const int HNCAID_EQ_ARITH_SYMBOL6        = 0xd7b3;
    public const int HNCAID_EQ_ARITH_SYMBOL7        = 0xd7b4;
    public const int HNCAID_EQ_ARITH_SYMBOL8        = 0xd7b5;
    public const int HNCAID_EQ_ARITH_SYMBOL9        = 0xd7b6;
    public const int HNCAID_EQ_ARITH_SYMBOL10       = 0xd7b7;
    public const int HNCAID_EQ_ARITH_SYMBOL11       = 0xd7b8;
    public const int HNCAID_EQ_ARITH_SYMBOL12       = 0xd7b9;
    public const int HNCAID_EQ_ARITH_SYMBOL13       = 0xd7ba;
    public const int HNCAID_EQ_ARITH_SYMBOL14       = 0xd7bb;
    public const int HNCAID_EQ_ARITH_SYMBOL15       = 0xd7bc;
    public const int HNCAID_EQ_ARITH_SYMBOL16       = 0xd7bd;
    public const int HNCAID_EQ_ARITH_SYMBOL17       = 0xd7be;
    public const int HNCAID_EQ_ARITH_SYMBOL18       = 0xd7bf;
    public const int HNCAID_EQ_ARITH_SYMBOL19       = 0xd7c0;
    public const int HNCAID_EQ_ARITH_SYMBOL20       = 0xd7c1;
    public const int HNCAID_EQ_ARITH_SYMBOL21       = 0xd7c2;
    public const int HNCAID_EQ_ARITH_SYMBOL22       = 0xd7c3;
    public const int HNCAID_EQ_ARITH_SYMBOL23       = 0xd7c4;
    public const int HNCAID_EQ_ARITH_SYMBOL24       = 0xd7c5;
    public const int HNCAID_EQ_ARITH_SYMBOL25       = 0xd7c6;
    public const int HNCAID_EQ_ARITH_SYMBOL26       = 0xd7c7;
    public const int HNCAID_EQ_ARITH_SYMBOL27       = 0xd7c8;
    public const int HNCAID_EQ_ARITH_SYMBOL28       = 0xd7c9;
    public const int HNCAID_EQ_ARITH_SYMBOL29       = 0xd7ca;
    public const int HNCAID_EQ_ARITH_SYMBOL30       = 0xd7cb;
    public const int HNCAID_EQ_ARITH_SYMBOL31       = 0xd7cc;
    public const int HNCAID_EQ_ARITH_SYMBOL32       = 0xd7cd;
    public const int HNCAID_EQ_ARITH_SYMBOL33       = 0xd7ce;
    public const int HNCAID_EQ_ARITH_SYMBOL34       = 0xd7cf;
    public const int HNCAID_EQ_ARITH_SYMBOL35       = 0xd7d0;
    public const int HNCAID_EQ_ARITH_SYMBOL36       = 0xd7d1;
    public const int HNCAID_EQ_ARITH_SYMBOL37       = 0xd7d2;
    public const int HNCAID_EQ_ARITH_SYMBOL38       = 0xd7d3;



    /// <summary>
    /// Twenty-one values, 0xd7d4 through 0xd7e8.
    /// </summary>
    public const int HNCAID_EQ_ARROW_SYMBOL1        = 0xd7d4;
    public const int HNCAID_EQ_ARROW_SYMBOL2        = 0xd7d5;
    public const int HNCAID_EQ_ARROW_SYMBOL3        = 0xd7d6;
    public const int HNCAID_EQ_ARROW_SYMBOL4        = 0xd7d7;
    public const int HNCAID_EQ_ARROW_SYMBOL5        = 0xd7d8;
    public const int HNCAID_EQ_ARROW_SYMBOL6        = 0xd7d9;
    public const int HNCAID_EQ_ARROW_SYMBOL7        = 0xd7da;
    public const int HNCAID_EQ_ARROW_SYMBOL8        = 0xd7db;
    public const int HNCAID_EQ_ARROW_SYMBOL9        = 0xd7dc;
    public const int HNCAID_EQ_ARROW_SYMBOL10       = 0xd7dd;
    public const int HNCAID_EQ_ARROW_SYMBOL11       = 0xd7de;
    public const int HNCAID_EQ_ARROW_SYMBOL12       = 0xd7df;
    public const int HNCAID_EQ_ARROW_SYMBOL13       = 0xd7e0;
    public const int HNCAID_EQ_ARROW_SYMBOL14       = 0xd7e1;
    public const int HNCAID_EQ_ARROW_SYMBOL15       = 0xd7e2;
    public const int HNCAID_EQ_ARROW_SYMBOL16       = 0xd7e3;
    public const int HNCAID_EQ_ARROW_SYMBOL17       = 0xd7e4;
    public const int HNCAID_EQ_ARROW_SYMBOL18       = 0xd7e5;
    public const int HNCAID_EQ_ARROW_SYMBOL19       = 0xd7e6;
    public const int HNCAID_EQ_ARROW_SYMBOL20       = 0xd7e7;
    public const int HNCAID_EQ_ARROW_SYMBOL21       = 0xd7e8;


    /// <summary>
    /// Twenty-six values, 0xd7e9 through 0xd802. ETC_SYMBOL24 lands on 0xd800, so this group
    /// crosses from the 0xd7xx range into 0xd8xx.
    /// </summary>
    public const int HNCAID_EQ_ETC_SYMBOL1          = 0xd7e9;
    public const int HNCAID_EQ_ETC_SYMBOL2          = 0xd7ea;
    public const int HNCAID_EQ_ETC_SYMBOL3          = 0xd7eb;
    public const int HNCAID_EQ_ETC_SYMBOL4          = 0xd7ec;
    public const int HNCAID_EQ_ETC_SYMBOL5          = 0xd7ed;
    public const int HNCAID_EQ_ETC_SYMBOL6          = 0xd7ee;
    public const int HNCAID_EQ_ETC_SYMBOL7          = 0xd7ef;
    public const int HNCAID_EQ_ETC_SYMBOL8          = 0xd7f0;
    public const int HNCAID_EQ_ETC_SYMBOL9          = 0xd7f1;
    public const int HNCAID_EQ_ETC_SYMBOL10         = 0xd7f2;
    public const int HNCAID_EQ_ETC_SYMBOL11         = 0xd7f3;
    public const int HNCAID_EQ_ETC_SYMBOL12         = 0xd7f4;
    public const int HNCAID_EQ_ETC_SYMBOL13         = 0xd7f5;
    public const int HNCAID_EQ_ETC_SYMBOL14         = 0xd7f6;
    public const int HNCAID_EQ_ETC_SYMBOL15         = 0xd7f7;
    public const int HNCAID_EQ_ETC_SYMBOL16         = 0xd7f8;
    public const int HNCAID_EQ_ETC_SYMBOL17         = 0xd7f9;
    public const int HNCAID_EQ_ETC_SYMBOL18         = 0xd7fa;
    public const int HNCAID_EQ_ETC_SYMBOL19         = 0xd7fb;
    public const int HNCAID_EQ_ETC_SYMBOL20         = 0xd7fc;
    public const int HNCAID_EQ_ETC_SYMBOL21         = 0xd7fd;
    public const int HNCAID_EQ_ETC_SYMBOL22         = 0xd7fe;
    public const int HNCAID_EQ_ETC_SYMBOL23         = 0xd7ff;
    public const int HNCAID_EQ_ETC_SYMBOL24         = 0xd800;
    public const int HNCAID_EQ_ETC_SYMBOL25         = 0xd801;
    public const int HNCAID_EQ_ETC_SYMBOL26         = 0xd802;

    /// <summary>
    /// 0xd803 follows ETC_SYMBOL26 (0xd802) directly. It is bound to "EqFontColor".
    /// </summary>
    public const int HNCAID_EQ_TEXT_COLOR           = 0xd803;


    /// <summary>
    /// The zoom ratio and script combo IDs are bound to "EqZoomCombo" and "EqScriptCombo".
    /// </summary>
    public const int HNCAID_EQ_ZOOM_RATIO           = 0xd804;   
    public const int HNCAID_EQ_SCRIPT_COMBO         = 0xd805;

    /// <summary>
    /// Written in decimal, unlike its neighbours: 54782 + 520 = 55302 = 0xd806, the free slot
    /// between SCRIPT_COMBO (0xd805) and HELPER (0xd807).
    /// </summary>
    public const int HNCAID_MATHML_FILE_OPEN        = 54782 + 520;   
    public const int HNCAID_EQ_HELPER               = 0xd807;

    /// <summary>
    /// These navigation and editing IDs (0xd808–0xd80f) are all set with empty command names in
    /// InitCommands.
    /// </summary>
    public const int HNCAID_EQ_GO_UP                = 0xd808;
    public const int HNCAID_EQ_GO_DOWN              = 0xd809;

    public const int HNCAID_EQ_TAB_PREV             = 0xd80a;
    public const int HNCAID_EQ_TAB_NEXT             = 0xd80b;

    public const int HNCAID_EQ_DEL                  = 0xd80c;
    public const int HNCAID_EQ_BACK                 = 0xd80d;

    public const int HNCAID_EQ_GO_HOME              = 0xd80e;
    public const int HNCAID_EQ_GO_END               = 0xd80f;

    /// <summary>
    /// 0x83F8–0x83FB (33784–33787) lie below HNCAID_EQ_START, outside the main 0xd6xx–0xd8xx block.
    /// All four are set with empty names.
    /// </summary>
    public const int HNCAID_MOVE_LEFT               = 0x83F8;
    public const int HNCAID_MOVE_RIGHT              = 0x83F9;
    public const int HNCAID_MOVE_UP                 = 0x83FA;
    public const int HNCAID_MOVE_DOWN               = 0x83FB;

    /// <summary>
    /// 33784 is HNCAID_MOVE_LEFT's value, so 33784 + 4 = 33788 = 0x83FC. That is the slot between
    /// MOVE_DOWN (0x83FB) and SCRIPT_ZOOMIN (0x83FD).
    /// </summary>
    public const int HNCAID_MATHML_FILE_SAVE        = 33784 + 4;
    /// <summary>
    /// These are bound to "EqScriptZoomIn" and "EqScriptZoomOut". They share the low 0x83xx range
    /// with the MOVE IDs.
    /// </summary>
    public const int HNCAID_EQ_SCRIPT_ZOOMIN        = 0x83FD;
    public const int HNCAID_EQ_SCRIPT_ZOOMOUT       = 0x83FE;

    /// <summary>
    /// Nine values, 0xD810 through 0xD818, continuing after GO_END (0xd80f). The trailing comments
    /// count from 00 while the names count from 1, so STANDARD1 goes with 00. None of these is
    /// passed to Set in InitCommands.
    /// </summary>
    public const int HNCAID_EQ_STANDARD1            = 0xD810;     // 공식자판00  
    public const int HNCAID_EQ_STANDARD2            = 0xD811;     // 공식자판01
    public const int HNCAID_EQ_STANDARD3            = 0xD812;     // 공식자판02 
    public const int HNCAID_EQ_STANDARD4            = 0xD813;     // 공식자판03
    public const int HNCAID_EQ_STANDARD5            = 0xD814;     // 공식자판04
    public const int HNCAID_EQ_STANDARD6            = 0xD815;     // 공식자판05
    public const int HNCAID_EQ_STANDARD7            = 0xD816;     // 공식자판06
    public const int HNCAID_EQ_STANDARD8            = 0xD817;     // 공식자판07
    public const int HNCAID_EQ_STANDARD9            = 0xD818;     // 공식자판08
    }
}
