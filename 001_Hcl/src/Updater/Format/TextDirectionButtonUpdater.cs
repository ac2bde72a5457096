/*
 * Drives the checked state of text direction and text rotation toggles from the current format
 * info parameter set. Two bases read one value each, TEXT_DIRECTION into diretion and
 * TEXT_ROTATION into angle, and dispose the set afterwards. Every subclass calls its base OnUpdate
 * first, then checks the widget when the stored value matches its own constant, and some
 * subclasses also adjust the enabled state from the document's selection. The protected field is
 * the only state passed from base to subclass, so the base call must come before the comparison.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;

using TalretecCommonModule = Talretec.Common;

using Talretec.Office.ParameterSet;
using Talretec.Base.Function;
using Talretec.Base.Data;

namespace Hcl.Updater.Format
{
    /// <summary>
    /// Base for the direction toggles; it only reads the value and leaves the widget itself alone.
    /// </summary>
    class TextDiretionUpdater : HclCheckableUpdater
    {
        /// <summary>
        /// Keeps its last value when the update returns early, which is 0 before any successful
        /// read, and subclasses compare whatever it holds.
        /// </summary>
        protected int diretion;

        protected override void OnUpdate(Widget widget, int flag)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            TalretecParameterSetModule.TalretecParameterSet pSet = uiHelper.GetFormatInfoSet();
            if (pSet == null)
            {
                return;
            }

            // The GetUInt result is cast to int so it can be compared with the integer direction
            // constants in the subclasses.
            diretion = (int)pSet.GetUInt((uint)FormatInfo.FormatItemType.TEXT_DIRECTION);

            if (pSet != null)
            {
                pSet.Dispose();
                pSet = null;
            }
        }
    }

    /// <summary>
    /// Compares the document's direction with application property 145 rather than with a fixed
    /// constant, then sets the enabled state from the selection.
    /// </summary>
    class TextDirectionButtonUpdater : TextDiretionUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);

            int currentDiretion = 0;
            // currentDiretion starts at 0 and is passed by reference for GetProperty to fill.
            HclDlgApp.Instance.AppProperty.GetProperty(145, ref currentDiretion);
            // Example: a stored direction of 2 with property 145 holding 2 checks the box; if the
            // property is left at 0, the box is checked only when the direction is 0.
            bool isChecked = (diretion == currentDiretion) ? true : false;

            (widget as Talretec.Controls.Widgets.ICheckable).IsChecked = isChecked;

            // The checked state is already set before this null check, so a missing frame or
            // document only skips enabling.
            HclAppModule.HclDocProxy docProxy = HclApp.Instance.Current?.DocProxy;
            if (docProxy == null)
            {
                return;
            }

            // Enabled only for a selected picture or drawing object or a non-empty selection
            // string; any other case disables the widget.
            if (docProxy.IsObjectSelected((int)HclAppModule.ObjectType.HCL_OBJECT_PICTURE) == true
                || docProxy.IsObjectSelected((int)HclAppModule.ObjectType.HCL_OBJECT_DRAW) == true
                || !string.IsNullOrEmpty(docProxy.GetSelection(false))
                )
            {
                widget.IsEnabled = true;
            }
            else
            {
                widget.IsEnabled = false;
            }

        }
    }

    /// <summary>
    /// Checked only when the stored direction equals TEXT_DIRECTION_LR_TB; the enabled state is not
    /// changed in this class.
    /// </summary>
    class TextLeftToRightUpdater : TextDiretionUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);

            bool isChecked = (diretion == (int)HclAppModule.TextDirectionType.TEXT_DIRECTION_LR_TB) ? true : false;
            (widget as Talretec.Controls.Widgets.ICheckable).IsChecked = isChecked;
        }
    }

    /// <summary>
    /// Same pattern, checked for TEXT_DIRECTION_RL_TB.
    /// </summary>
    class TextRightToLeftUpdater : TextDiretionUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);

            bool isChecked = (diretion == (int)HclAppModule.TextDirectionType.TEXT_DIRECTION_RL_TB) ? true : false;
            (widget as Talretec.Controls.Widgets.ICheckable).IsChecked = isChecked;
        }
    }

    /// <summary>
    /// Same pattern, checked for TEXT_DIRECTION_AUTOMATIC.
    /// </summary>
    class TextContextUpdater : TextDiretionUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);

            bool isChecked = (diretion == (int)HclAppModule.TextDirectionType.TEXT_DIRECTION_AUTOMATIC) ? true : false;
            (widget as Talretec.Controls.Widgets.ICheckable).IsChecked = isChecked;
        }
    }

    /// <summary>
    /// Base for the rotation toggles, mirroring TextDiretionUpdater but storing TEXT_ROTATION in
    /// angle.
    /// </summary>
    class TextRotationUpdater : HclCheckableUpdater
    {
        /// <summary>
        /// Like diretion, it keeps its previous value (0 at first) when the update returns before
        /// reading.
        /// </summary>
        protected int angle;

        protected override void OnUpdate(Widget widget, int flag)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            TalretecParameterSetModule.TalretecParameterSet pSet = uiHelper.GetFormatInfoSet();
            if (pSet == null)
            {
                return;
            }

            angle = (int)pSet.GetUInt((uint)FormatInfo.FormatItemType.TEXT_ROTATION);

            if (pSet != null)
            {
                pSet.Dispose();
                pSet = null;
            }
        }
    }
    /// <summary>
    /// Checks the widget for ROTATION_COUNTER_CLOCKWISE and disables it when IsObjectSelected
    /// reports true for HCL_OBJECT_NONE; in every other case IsEnabled is left as it was.
    /// </summary>
    class AngleCounterClockWiseUpdater : TextRotationUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);

            bool isChecked = (angle == (int)HclAppModule.RotationAngleType.ROTATION_COUNTER_CLOCKWISE) ? true : false;
            (widget as Talretec.Controls.Widgets.ICheckable).IsChecked = isChecked;

            HclAppModule.HclDocProxy docProxy = HclApp.Instance.Current?.DocProxy;
            if (docProxy == null)
            {
                return;
            }

            if (docProxy.IsObjectSelected((int)HclAppModule.ObjectType.HCL_OBJECT_NONE) == true)
            {
                widget.IsEnabled = false;
            }
        }
    }

    /// <summary>
    /// Same checks as the counter-clockwise updater, for ROTATION_CLOCKWISE.
    /// </summary>
    class AngleClockWiseUpdater : TextRotationUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);

            bool isChecked = (angle == (int)HclAppModule.RotationAngleType.ROTATION_CLOCKWISE) ? true : false;
            (widget as Talretec.Controls.Widgets.ICheckable).IsChecked = isChecked;

            HclAppModule.HclDocProxy docProxy = HclApp.Instance.Current?.DocProxy;
            if (docProxy == null)
            {
                return;
            }

            if (docProxy.IsObjectSelected((int)HclAppModule.ObjectType.HCL_OBJECT_NONE) == true)
            {
                widget.IsEnabled = false;
            }
        }
    }

    /// <summary>
    /// Checked for ROTATION_VERTICAL; the enabled state is untouched.
    /// </summary>
    class VerticalTextUpdater : TextRotationUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);

            bool isChecked = (angle == (int)HclAppModule.RotationAngleType.ROTATION_VERTICAL) ? true : false;
            (widget as Talretec.Controls.Widgets.ICheckable).IsChecked = isChecked;
        }
    }

    /// <summary>
    /// Checked for ROTATION_COUNTER_90.
    /// </summary>
    class RotateTextUpUpdater : TextRotationUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);

            bool isChecked = (angle == (int)HclAppModule.RotationAngleType.ROTATION_COUNTER_90) ? true : false;
            (widget as Talretec.Controls.Widgets.ICheckable).IsChecked = isChecked;
        }
    }

    /// <summary>
    /// Checked for ROTATION_CLOCKWISE_180.
    /// </summary>
    class RotateTextDownUpdater : TextRotationUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);

            bool isChecked = (angle == (int)HclAppModule.RotationAngleType.ROTATION_CLOCKWISE_180) ? true : false;
            (widget as Talretec.Controls.Widgets.ICheckable).IsChecked = isChecked;
        }
    }
}
