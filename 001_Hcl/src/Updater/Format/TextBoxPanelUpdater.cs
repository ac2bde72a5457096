/*
 * Enables the widget only when IsObjectSelected reports true for HCL_OBJECT_NONE and the UI helper
 * can supply an objects format set, then hands over to the base update. A missing document, frame
 * or UI helper makes it return early without touching the widget.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;

using TalretecCommonModule = Talretec.Common;

namespace Hcl.Updater.Format
{
    class TextBoxPanelUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            HclAppModule.HclDocProxy docProxy = HclApp.Instance.Current?.DocProxy;
            if (docProxy == null)
            {
                return;
            }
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

            bool isEnabled = false;
            // 오브젝트 선택
            if (docProxy.IsObjectSelected((int)HclAppModule.ObjectType.HCL_OBJECT_NONE))
            {
                // The set serves only as an existence test and is disposed straight away.
                TalretecParameterSetModule.TalretecParameterSet pSet = uiHelper.GetObjectsFormatSet();
                if (pSet == null)
                {
                    isEnabled = false;
                }
                else
                {
                    isEnabled = true;
                    if ( pSet != null )
                    {
                        pSet.Dispose();
                        pSet = null;
                    }
                }
            }
            widget.IsEnabled = isEnabled;

            // Runs after IsEnabled has been set here, so the base update comes last.
            base.OnUpdate(widget, flag);
        }
    }
}
