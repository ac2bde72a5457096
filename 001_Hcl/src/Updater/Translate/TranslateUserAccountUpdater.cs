/*
 * Controls the translation account button and the entries in its drop-down. The outer updater
 * shows the button only to paying users without the TFOffice option. When both the network check
 * and the login succeed, it detaches the button's command and builds a menu of account entries
 * once; otherwise it turns the button back into a plain login button with its saved command.
 * Nested updaters set the visibility or text of the menu entries from the same payment, network
 * and login checks.
 */
using Hcl.Define;
using Hcl.Status;
using Talretec.Controls;
using Talretec.Controls.Shapes;
using Talretec.Controls.Widgets;
using Talretec.Foundation.Owm;
using Talretec.Office.UI;
using System;
using System.Windows;
using Talretec.Controls.WordUI;
using Talretec.Controls.Widgets.Cornerstone;
using System.Windows.Media;
using Talretec.Controls.Views;
using System.Text;
using Talretec.Controls.Native;
using Talretec.Foundation.Interface;
using Talretec.Explorer;
using TalretecOfficeModule;

namespace Hcl.Updater.Translate
{
    class TranslateUserAccountUpdater : HclUpdater
    {
        /// <summary>
        /// The button's original command, captured on the first update and restored on logout,
        /// since a logged-in update sets CommandRef to null.
        /// </summary>
        Talretec.Controls.Command commandRef = null;
        protected override void OnVisible(Widget widget)
        {
            base.OnVisible(widget);

            // Visible only when TranslateUtil.IsPayment() holds and the TFOffice option is off.
            widget.Visibility = (TranslateUtil.IsPayment() && widget.Engine.Framework.IsOption("TFOffice") == false) ? AttrType.Visibility.Enable :
                AttrType.Visibility.Disable;
        }

        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget.Engine.Framework.IsOption("TFOffice") == true)
            {
                return;
            }

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclAppModule.TranslateManager translateMgr = frame.FrameProxy.GetTranslateManager();
            if (translateMgr == null)
            {
                return;
            }

            TalretecOfficeModule.TalretecTranslatorSessionUIProxy sessionUIProxy = new TalretecOfficeModule.TalretecTranslatorSessionUIProxy();
            if (sessionUIProxy == null)
            {
                return;
            }

            Button buttonWidget = widget as Button;

            if (buttonWidget != null)
            {
                string userAccountCaption = "";
                
                // Only the first reference seen is kept, so the null written later while logged in
                // does not overwrite it.
                if (commandRef == null)
                {
                    commandRef = buttonWidget.CommandRef;
                }
                
                // The logged-in state needs both a working network and a login; if either fails,
                // the logged-out branch runs.
                if (translateMgr.CheckTranslateNetworkState() == true &&
                    translateMgr.GetLogin() == true)
                {
                    userAccountCaption = sessionUIProxy.GetLoginUserId();

                    buttonWidget.CommandRef = null;
                    buttonWidget.ButtonStyle = ButtonStyle.ImageAndText;

                    // The menu is built only while the button has no children. Logging out clears
                    // them, so the next login rebuilds the menu, checking payment flag 4 again for
                    // the expert entry and its separator.
                    if (buttonWidget.Children.Count < 1)
                    {
                        buttonWidget.Add("TranslateUserInfo", "TranslateUserInfo");

                        buttonWidget.Add(HclApp.StringManager.GetString("IDS_TranslateAccountManagement"), "TranslateAccountManagement", null, "A");
                        Widget sepWidget = Separator.Create(HclApp.ControlEngine, false);
                        buttonWidget.Add(sepWidget, "");

                        if (frame.FrameProxy.GetTranslateManager().GetIsPaymentFlag(4) == true)
                        {
                            buttonWidget.Add(HclApp.StringManager.GetString("IDS_TranslateExpert"), "TranslateExpert", null, "E");
                            Widget sepWidget2 = Separator.Create(HclApp.ControlEngine, false);
                            buttonWidget.Add(sepWidget2, "");
                        }
                        

                        buttonWidget.Add(HclApp.StringManager.GetString("IDS_TranslateRefresh"), "TranslateRefresh", null, "R");
                        Widget sepWidget3 = Separator.Create(HclApp.ControlEngine, false);
                        buttonWidget.Add(sepWidget3, "");

                        buttonWidget.Add(HclApp.StringManager.GetString("IDS_Logout"), "TranslateLogOut", null, "L");
                    }
                }
                else
                {
                    // Logged out: the login string becomes the tooltip, the style is image-only,
                    // the menu is removed, and the saved command is restored if none is set.
                    userAccountCaption = HclApp.StringManager.GetString("IDS_Login");
                    buttonWidget.ButtonStyle = ButtonStyle.Image;
                    buttonWidget.Clear();

                    if (buttonWidget.CommandRef == null)
                    {
                        buttonWidget.CommandRef = commandRef;
                    }
                }

                // The tooltip shows the user id while logged in and the login string otherwise.
                buttonWidget.ToolTip = userAccountCaption;
            }
        }

        /// <summary>
        /// Shows the logged-in user id as a disabled caption. When no one is logged in it returns
        /// without touching the widget, so an earlier caption stays.
        /// </summary>
        private class TranslateUserInfoUpdater : HclUpdater
        {
            protected override void OnUpdate(Widget widget, int flag)
            {
                if (widget.Engine.Framework.IsOption("TFOffice") == true)
                {
                    return;
                }

                TalretecOfficeModule.TalretecTranslatorSessionUIProxy sessionUIProxy = new TalretecOfficeModule.TalretecTranslatorSessionUIProxy();
                if (sessionUIProxy == null)
                {
                    return;
                }

                string loginUserID = string.Empty;
                if (sessionUIProxy.IsLogined() == true)
                {
                    loginUserID = sessionUIProxy.GetLoginUserId();
                }
                else
                {
                    return;
                }

                Button buttonWidget = widget as Button;
                if (buttonWidget == null)
                {
                    return;
                }
                buttonWidget.IsEnabled = false;
                buttonWidget.Caption = loginUserID;
                //! ウィジェットとの文字色が異なるため、合わせる
                buttonWidget.SetTextColor(Color.FromArgb(183, 51, 51, 51));
            }
        }

        /// <summary>
        /// Shows the remaining charged amount to logged-in paying users.
        /// </summary>
        private class TranslateWSPaidRemainUpdater : HclTranslateUpdater
        {
            /// <summary>
            /// Hidden under TFOffice, without payment, with the network down or when not logged in,
            /// and shown otherwise. A missing frame or translate manager leaves the current
            /// visibility as it is.
            /// </summary>
            protected override void OnVisible(Widget widget)
            {
                base.OnVisible(widget);

                if (widget.Engine.Framework.IsOption("TFOffice") == true)
                {
                    widget.Visibility = AttrType.Visibility.Disable;
                    return;
                }

                if (TranslateUtil.IsPayment() == false)
                {
                    widget.Visibility = AttrType.Visibility.Disable;
                    return;
                }

                HclFrame frame = HclApp.Instance.Current;
                if (frame == null)
                {
                    return;
                }

                HclAppModule.TranslateManager translateMgr = frame.FrameProxy.GetTranslateManager();
                if (translateMgr == null)
                {
                    return;
                }
                if (translateMgr.CheckTranslateNetworkState() == false)
                {
                    widget.Visibility = AttrType.Visibility.Disable;
                    return;
                }
                if (translateMgr.GetLogin() == false)
                {
                    widget.Visibility = AttrType.Visibility.Disable;
                    return;
                }

                widget.Visibility = AttrType.Visibility.Enable;
            }

            protected override void OnUpdate(Widget widget, int flag)
            {
                if (widget.Engine.Framework.IsOption("TFOffice") == true)
                {
                    return;
                }

                if (TranslateUtil.IsPayment() == false)
                {
                    return;
                }

                HclFrame frame = HclApp.Instance.Current;
                if (frame == null)
                {
                    return;
                }

                HclAppModule.TranslateManager translateMgr = frame.FrameProxy.GetTranslateManager();
                if (translateMgr == null)
                {
                    return;
                }

                int translateStatus = translateMgr.GetTranslateState();
                int remainCharaNum = translateMgr.GetTranslateRemainChargedAmount();
                // States 0 and 1 leave the caption unchanged; any other state writes the remaining
                // amount through the format string, and only when the widget is a Label.
                if (translateStatus != 0 && translateStatus != 1)
                {
                    string formatString = HclApp.StringManager.GetFormatString("IDS_TranslateChargedRemainFormat");
                    Label textWidget = widget as Label;
                    if (textWidget == null)
                    {
                        return;
                    }
                    textWidget.Caption = string.Format(formatString, remainCharaNum);
                }
            }
        }

        /// <summary>
        /// Applies the same visibility rules as TranslateWSPaidRemainUpdater and has no update step
        /// of its own.
        /// </summary>
        private class TranslateWSAdditionalPaymentUpdater : HclTranslateUpdater
        {
            protected override void OnVisible(Widget widget)
            {
                base.OnVisible(widget);

                if (widget.Engine.Framework.IsOption("TFOffice") == true)
                {
                    widget.Visibility = AttrType.Visibility.Disable;
                    return;
                }

                if (TranslateUtil.IsPayment() == false)
                {
                    widget.Visibility = AttrType.Visibility.Disable;
                    return;
                }

                HclFrame frame = HclApp.Instance.Current;
                if (frame == null)
                {
                    return;
                }

                HclAppModule.TranslateManager translateMgr = frame.FrameProxy.GetTranslateManager();
                if (translateMgr == null)
                {
                    return;
                }
                if (translateMgr.CheckTranslateNetworkState() == false)
                {
                    widget.Visibility = AttrType.Visibility.Disable;
                    return;
                }
                if (translateMgr.GetLogin() == false)
                {
                    widget.Visibility = AttrType.Visibility.Disable;
                    return;
                }

                widget.Visibility = AttrType.Visibility.Enable;
            }
        }


        /// <summary>
        /// The reverse of the account menu: after the same TFOffice, payment and null checks, it is
        /// shown when the network check or the login fails and hidden when both succeed.
        /// </summary>
        private class TranslateLogInUpdater : HclUpdater
        {
            protected override void OnVisible(Widget widget)
            {
                base.OnVisible(widget);

                if (widget.Engine.Framework.IsOption("TFOffice") == true)
                {
                    widget.Visibility = AttrType.Visibility.Disable;
                    return;
                }

                if (TranslateUtil.IsPayment() == false)
                {
                    widget.Visibility = AttrType.Visibility.Disable;
                    return;
                }

                HclFrame frame = HclApp.Instance.Current;
                if (frame == null)
                {
                    return;
                }

                HclAppModule.TranslateManager translateMgr = frame.FrameProxy.GetTranslateManager();
                if (translateMgr == null)
                {
                    return;
                }
                if (translateMgr.CheckTranslateNetworkState() == true &&
                    translateMgr.GetLogin() == true)
                {
                    widget.Visibility = AttrType.Visibility.Disable;
                }
                else
                {
                    widget.Visibility = AttrType.Visibility.Enable;
                }
            }
        }

        /// <summary>
        /// Adds nothing to HclUpdater; all behaviour is inherited.
        /// </summary>
        private class TranslateAccountManagementUpdater : HclUpdater
        {
        }

        /// <summary>
        /// Adds nothing to HclUpdater; all behaviour is inherited.
        /// </summary>
        private class TranslateRefreshUpdater : HclUpdater
        {
        }

        /// <summary>
        /// Shows the expert entry together with the separator whose id is
        /// IDC_TranslateExpertSeparator when payment flag 4 is set, and hides both otherwise. If
        /// the parent is not a MenuItemBase or the separator is not found, neither visibility
        /// changes.
        /// </summary>
        private class TranslateExpertUpdater : HclUpdater
        {
            protected override void OnVisible(Widget widget)
            {
                base.OnVisible(widget);

                HclFrame frame = HclApp.Instance.Current;
                if (frame == null)
                {
                    return;
                }

                MenuItemBase miwParent = widget.Parent as MenuItemBase;

                if (miwParent == null)
                {
                    return;
                }

                Widget separatorWidget = miwParent.Find("IDC_TranslateExpertSeparator", true) as Widget;

                if (separatorWidget != null)
                {
                    if (frame.FrameProxy.GetTranslateManager().GetIsPaymentFlag(4))
                    {
                        widget.Visibility = AttrType.Visibility.Enable;

                        separatorWidget.Visibility = AttrType.Visibility.Enable;
                    }
                    else
                    {
                        widget.Visibility = AttrType.Visibility.Disable;

                        separatorWidget.Visibility = AttrType.Visibility.Disable;
                    }
                }
            }
        }

        /// <summary>
        /// Adds nothing to HclUpdater; all behaviour is inherited.
        /// </summary>
        private class TranslateLogOutUpdater : HclUpdater
        {
        }
    }
}
