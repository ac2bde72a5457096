/*
 * Starts the equation editor and links its command objects to numeric action IDs. Run hands the
 * data set, owner window handle and mode to the EqEditorApp singleton, shows the editor only if
 * initialization succeeds, and then calls ExitInstance. The factory creates EqEditorCommand
 * objects, which carry an ActionId besides their name. InitCommands finds commands by name through
 * the singleton's engine and writes EqAID values into them, and GetCommand does the reverse,
 * finding a command by ID. Both methods depend on the engine's command collection, so a binding
 * works only for commands that exist there when InitCommands runs.
 */
using System;

using Talretec.Framework.UI;
using Talretec.Foundation;
using Talretec.Office;
using Talretec.Window;
using Talretec.Window.Win32Native;

namespace EqEditor
{
    public sealed class EqEditor
    {
        /// <summary>
        /// Returns true only when InitInstance succeeds; the result says nothing about how the
        /// editor was used or closed. ExitInstance runs after either outcome, so the singleton is
        /// torn down even when initialization fails.
        /// </summary>
        public static bool Run(TalretecOfficeModule.CEqDataSet managedSet,
                                      IntPtr ownerHandle,
                                      int    appMode)
        {
            bool res = false;

            if ( EqEditorApp.Instance.InitInstance( managedSet,
                                                    ownerHandle,
                                                    appMode ) )
            {
                res = true;
                EqEditorApp.Instance.Show();
            }

            EqEditorApp.Instance.ExitInstance();

            return res;
        }
    }

    # region Custom!
    /// <summary>
    /// Keeps no state of its own. Every lookup goes through
    /// EqEditorApp.Instance.Engine.CommandManager, so the engine must exist before any method here
    /// is called.
    /// </summary>
    internal sealed class EqEditorCommandManager : Talretec.Frame.IAppCommandManager
    {
        /// <summary>
        /// Each Set call writes one ID into the command with the given name. A "...List" name gets
        /// a base ID and the matching single command gets one numbered variant. For example,
        /// "EqSumList" gets HNCAID_EQ_SUM (0xd603) and "EqSum" gets HNCAID_EQ_SUM1 (0xd706).
        /// </summary>
        public void InitCommands()
        {
            Set("EqSubSupList",         EqAID.HNCAID_EQ_SUP);
            Set("EqDecoratorList",      EqAID.HNCAID_EQ_DECORATOR);
            Set("EqVec",                EqAID.HNCAID_EQ_DECORATOR1);
            Set("EqOver",               EqAID.HNCAID_EQ_OVER);
            Set("EqSqrt",               EqAID.HNCAID_EQ_SQRT);
            Set("EqSumList",            EqAID.HNCAID_EQ_SUM);
            Set("EqSum",                EqAID.HNCAID_EQ_SUM1);
            Set("EqIntegralList",       EqAID.HNCAID_EQ_INTEGRAL);
            Set("EqIntegral",           EqAID.HNCAID_EQ_INTEGRAL1);
            Set("EqLimList",            EqAID.HNCAID_EQ_LIM);
            Set("EqLim",                EqAID.HNCAID_EQ_LIM1);
            Set("EqLongDiv",            EqAID.HNCAID_EQ_LONGDIV);
            Set("EqLadder",             EqAID.HNCAID_EQ_LADDER);
            Set("EqSladder",            EqAID.HNCAID_EQ_SLADDER);
            Set("EqRelList",            EqAID.HNCAID_EQ_REL);
            Set("EqRel",                EqAID.HNCAID_EQ_REL3);
            Set("EqParenList",          EqAID.HNCAID_EQ_PAREN);
            Set("EqParen",              EqAID.HNCAID_EQ_PAREN1);
            Set("EqCases",              EqAID.HNCAID_EQ_CASES);
            Set("EqPiles",              EqAID.HNCAID_EQ_PILES);
            Set("EqMatrixList",         EqAID.HNCAID_EQ_MATRIX);
            Set("EqMatrix",             EqAID.HNCAID_EQ_MATRIX5);
            Set("EqAmp",                EqAID.HNCAID_EQ_AMP);
            Set("EqEnter",              EqAID.HNCAID_EQ_ENTER);
            Set("EqGoLeft",             EqAID.HNCAID_EQ_GO_LEFT);
            Set("EqGoRight",            EqAID.HNCAID_EQ_GO_RIGHT);

            Set("OpenMathMLFileDlg",    EqAID.HNCAID_MATHML_FILE_OPEN); 
            Set("SaveMathMLFileDlg",    EqAID.HNCAID_MATHML_FILE_SAVE);

            Set("EqExit",               EqAID.HNCAID_EQ_EXIT);
           
            Set("EqGreekUpperList",     EqAID.HNCAID_EQ_GREEK_1);
            Set("EqGreeklowerList",     EqAID.HNCAID_EQ_GREEK_2);
            Set("EqGreekSymbolList",    EqAID.HNCAID_EQ_GREEK_3);

            Set("EqSetSymbolList",      EqAID.HNCAID_EQ_SET_SYMBOL);
            Set("EqArithSymbolList",    EqAID.HNCAID_EQ_ARITH_SYMBOL);
            Set("EqArrowSymbolList",    EqAID.HNCAID_EQ_ARROW_SYMBOL);
            Set("EqETCSymbolList",      EqAID.HNCAID_EQ_ETC_SYMBOL);

            Set("EqFontSizeCombo",      EqAID.HNCAID_EQ_TEXT_SIZE);
            Set("EqFontColor",          EqAID.HNCAID_EQ_TEXT_COLOR);

            Set("EqZoomCombo",          EqAID.HNCAID_EQ_ZOOM_RATIO);
            Set("EqScriptCombo",        EqAID.HNCAID_EQ_SCRIPT_COMBO);

            Set("EqLineModeChar",       EqAID.HNCAID_EQ_LINEMODE_CHAR);
            Set("EqLineModeLine",       EqAID.HNCAID_EQ_LINEMODE_LINE);

            Set("EqHelp",               EqAID.HNCAID_EQ_HELPER);

            Set("EqScriptZoomIn",       EqAID.HNCAID_EQ_SCRIPT_ZOOMIN);
            Set("EqScriptZoomOut",      EqAID.HNCAID_EQ_SCRIPT_ZOOMOUT);

            /////////////////////////////////////////////////////////////
            // No infect!
            Set("", EqAID.HNCAID_EQ_MATRIX_ADD_ROW);
            Set("", EqAID.HNCAID_EQ_MATRIX_ADD_COL);
            Set("", EqAID.HNCAID_EQ_MATRIX_DEL_ROW);
            Set("", EqAID.HNCAID_EQ_MATRIX_DEL_COL);
            
            Set("", EqAID.HNCAID_EQ_ZOOM_MINUS);
            Set("", EqAID.HNCAID_EQ_ZOOM_PLUS);
            Set("", EqAID.HNCAID_EQ_ZOOM_DEFAULT);

            Set("", EqAID.HNCAID_EQ_EDIT_1);
            Set("", EqAID.HNCAID_EQ_EDIT_2);

            Set("", EqAID.HNCAID_EQ_CHAR_TABLE);
            Set("", EqAID.HNCAID_EQ_OPER_TABLE);

            Set("", EqAID.HNCAID_EQ_INPUT_CODE_TABLE);

            // Unlike its neighbours in this block, this call uses a real command name.
            Set("EqChangeEditor", EqAID.HNCAID_EQ_CHANGE_EDITOR);

            Set("", EqAID.HNCAID_EQ_GO_UP);
            Set("", EqAID.HNCAID_EQ_GO_DOWN);
            Set("", EqAID.HNCAID_EQ_TAB_PREV);
            Set("", EqAID.HNCAID_EQ_TAB_NEXT);
              Set("", EqAID.HNCAID_EQ_DEL);
            Set("", EqAID.HNCAID_EQ_BACK);
            Set("", EqAID.HNCAID_EQ_GO_HOME);
            Set("", EqAID.HNCAID_EQ_GO_END);
            Set("", EqAID.HNCAID_MOVE_LEFT);
            Set("", EqAID.HNCAID_MOVE_RIGHT);
            Set("", EqAID.HNCAID_MOVE_UP);
            Set("", EqAID.HNCAID_MOVE_DOWN);

        }

        /// <summary>
        /// Implements the interface member with no work, so no commands are bound after startup.
        /// </summary>
        public void InitDelayCommands()
        {
 
        }

        /// <summary>
        /// Scans every command in the engine and returns the first one whose ActionId matches, or
        /// null if none does. The typed foreach casts each value, so every entry must be an
        /// EqEditorCommand or null. If two commands hold the same ID, the enumeration order of
        /// Values decides which one is returned.
        /// </summary>
        public Talretec.Controls.Command GetCommand(Int32 actionID)
        {
            foreach (EqEditorCommand cmd in EqEditorApp.Instance.Engine.CommandManager.Commands.Values)
            {
                if ( cmd != null &&
                     cmd.ActionId == actionID )
                {
                    return cmd;
                }
            }

            return null;
        }

        /// <summary>
        /// The "as" cast gives null both when the lookup finds nothing and when it returns another
        /// Command type. In either case nothing changes, so an unknown name is silently ignored.
        /// Callers here always pass an ID, so the -1 default is not used.
        /// </summary>
        static void Set(String commandName, Int32 actionId = -1)
        {
            EqEditorCommand cmd = EqEditorApp.Instance.
                                                Engine.
                                                CommandManager.
                                                GetCommand( commandName ) as EqEditorCommand;
            if (cmd != null)
            {
		        cmd.ActionId = actionId;
            }
        }           
    }

    /// <summary>
    /// Lets the engine build its commands as EqEditorCommand objects. Without this, the "as" cast
    /// in Set would fail and the typed loop in GetCommand would throw.
    /// </summary>
    internal sealed class EqEditorCommandFactory : Talretec.Frame.ICommandFactory
    {
        public Talretec.Controls.Command Create(String commandName)
        {
            return new EqEditorCommand(commandName);
        }
    }

    internal sealed class EqEditorCommand : Talretec.Controls.Command
    {
	    /// <summary>
	    /// Holds the int default, 0, until Set assigns a value, so a command that was never bound
	    /// reports 0.
	    /// </summary>
	    private Int32 actionId;
        public Int32 ActionId
        {
            get { return actionId; }
            set { actionId = value; }
        }


        public EqEditorCommand(String commandName)
            : base(commandName)
        {
        }
    }
    #endregion
}
