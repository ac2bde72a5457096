using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using Hcl.Action;
using Hcl.Action.Execution;

using Hcl.Define;
using Hcl.Define.Execution;
using Hcl.Dialog;
using Hcl.Layout;

using Talretec.Controls.Native;
using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Controls.WPFControls;
using Talretec.Controls.WPFDialogs;
using Talretec.Controls.WPFWidgets;
using Talretec.Controls.WPFWidgets.Interface;
using Talretec.Controls.WPFWidgets.ViewPanes;
using Talretec.Controls.WPFWidgets.Workspace;
using Talretec.Office.UI.WPF;

using TalretecParameterSetModule;
using TalretecAppModule;
using HclAppModule;

using WPFGrid = System.Windows.Controls.Grid;


namespace Hcl.Actor.View
{
    /// <summary>
    /// 창 목록
    /// </summary>
    class WindowListActor : HclFrameActor
    {
        #region Actor 메소드
        /// <summary>
        /// 주어진 컨텍스트를 바탕으로 구체적인 명령을 수행한다.
        /// </summary>
        /// <returns>명령의 수행 여부를 반환한다.</returns>
        protected override bool OnRun(RunEventArgs args)
        {
            // Only a WindowList sender carries the selected id; any other sender does nothing.
            WindowList windowList = args.Sender as WindowList;
            if (windowList == null)
            {
                return false;
            }

            HclFrame frame = null;
            for (int i = 0; i < HclApp.Instance.GetFrameCount(); i++)
            {
                frame = HclApp.Instance.GetAt(i);
                // The selected id is matched against either the full path or the title, and the
                // first frame that matches is activated.
                if (frame.GetDocumentFullName() == windowList.SelectedId
                    || frame.GetDocumentTitle() == windowList.SelectedId)
                {
                    frame.FrameWindow.ActivateFrame();
                    return true;
                }
            }

            // Returns true even when no frame matches the selection.
            return true;
        }
        #endregion
    }

    /// <summary>
    /// 창 목록 다이얼로그
    /// </summary>
    class WindowListDlgActor : HclFrameActor
    {
        #region Actor 메소드
        /// <summary>
        /// 주어진 컨텍스트를 바탕으로 구체적인 명령을 수행한다.
        /// </summary>
        /// <returns>명령의 수행 여부를 반환한다.</returns>
        protected override bool OnRun(RunEventArgs args)
        {
            WindowListDlg dlg = new WindowListDlg(HclApp.ControlEngine);
            dlg.ShowDialog();
            dlg.Dispose();

            return true;
        }
        #endregion
    }

    /// <summary>
    /// 수식바
    /// </summary>
    class ToggleEquationActor : HclFrameActor
    {
        #region Actor 메소드
        /// <summary>
        /// 주어진 컨텍스트를 바탕으로 구체적인 명령을 수행한다.
        /// </summary>
        /// <returns>명령의 수행 여부를 반환한다.</returns>
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            ICheckable checkable = args.Sender as ICheckable;
            // A null (indeterminate) check state is treated as hidden and written back to the
            // control before it is used.
            if (checkable.IsChecked == null)
            {
                checkable.IsChecked = false;
            }

            HclFrameProxy frameProxy = frame.FrameProxy;
            // The layout is changed only when the frame accepts the new flag, which keeps the view
            // and the stored flag in agreement.
            if (frameProxy.SetEqBarVisibleFlag((bool)checkable.IsChecked))
            {
                HclLayoutManager layoutManager = frame.LayoutManager;
                layoutManager.SetEqViewVisibility((bool)checkable.IsChecked ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed);
            }

            return true;
        }
        #endregion
    }

    /// <summary>
    /// 상태 바
    /// </summary>
    class ToggleStatusBarActor : HclFrameActor
    {
        #region Actor 메소드
        /// <summary>
        /// 주어진 컨텍스트를 바탕으로 구체적인 명령을 수행한다.
        /// </summary>
        /// <returns>명령의 수행 여부를 반환한다.</returns>
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            ICheckable checkable = args.Sender as ICheckable;
            if (checkable.IsChecked == null)
            {
                checkable.IsChecked = false;
            }

            HclFrameProxy frameProxy = frame.FrameProxy;
            // The status bar is redrawn only when the frame accepts the new flag.
            if (frameProxy.SetStatusBarVisibleFlag((bool)checkable.IsChecked))
            {
                frame.FrameWindow.ShowStatusBar((bool)checkable.IsChecked);
            }

            return true;
        }
        #endregion
    }

    /// <summary>
    /// 페이지 방향 - 세로
    /// </summary>
    class PageDirectionVertActor : HclFrameActor
    {
        #region Actor 메소드
        /// <summary>
        /// 주어진 컨텍스트를 바탕으로 구체적인 명령을 수행한다.
        /// </summary>
        /// <returns>명령의 수행 여부를 반환한다.</returns>
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            // Orientation is set by running the action configured for this actor against the
            // current frame.
            return frame.ExecuteAction(ActionId);
        }
        #endregion
    }

    /// <summary>
    /// 페이지 방향 - 가로
    /// </summary>
    class PageDirectionHorizActor : HclFrameActor
    {
        #region Actor 메소드
        /// <summary>
        /// 주어진 컨텍스트를 바탕으로 구체적인 명령을 수행한다.
        /// </summary>
        /// <returns>명령의 수행 여부를 반환한다.</returns>
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            return frame.ExecuteAction(ActionId);
        }
        #endregion
    }

    /// <summary>
    /// 페이지 방향 - 세로
    /// </summary>
    class PreviewPageDirectionVertActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 페이지 방향 - 가로
    /// </summary>
    class PreviewPageDirectionHorizActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 화면을 위한 워크스페이스 엑터 재정의
    /// 페이지 설정에서 확인 버튼 클릭시 워크스페이스를 보여주는 문제
    /// </summary>
    class ShowWorkspacesActor : HclParamActor
    {
    }

    /// <summary>
    /// 페이지 여백 콤보박스
    /// </summary>
    class PageMarginListActor : HclFrameActor
    {
        #region Actor 메소드
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return false;

            ISelectable selectable = args.Sender as ISelectable;
            if (selectable == null)
                return false;

            // An index of -1 means no margin preset is selected.
            int index = selectable.SelectedIndex;
            if (index == -1)
                return false;

            TalretecParameterSet hps = uiHelper.GetPageMarginSet(index);
            if (hps == null)
                return false;

            bool rv = true;
            // An ActionId of -1 means no action is bound; the command then succeeds without
            // changing anything.
            if (ActionId != -1)
                rv = frame.ExecuteSetAction(ActionId, hps);

            // The parameter set is disposed on every path after it is created.
            if (hps != null)
            {
                hps.Dispose();
                hps = null;
            }

            return rv;
        }
        #endregion
    }

    /// <summary>
    /// 용지 크기 콤보박스
    /// </summary>
    class PaperSizeListActor : HclSelectEditableActor
    {
        #region Actor 메소드
        /// <summary>
        /// 주어진 컨텍스트를 바탕으로 구체적인 명령을 수행한다.
        /// </summary>
        /// <returns>명령의 수행 여부를 반환한다.</returns>
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            TalretecParameterSet hps = new TalretecParameterSet(1035);
            if (hps == null)
                return false;

            // The combo index is mapped through the paper list to a paper number, so the combo
            // order must match PaperNumberList.
            int paperNumber = HclPageDef.PaperNumberList.GetPaperNumber(((args.Sender as ISelectEditable).SelectedIndex));
            hps.SetUInt(16392, 9, paperNumber);

            bool rv = true;
            if (ActionId != -1)
                rv = frame.ExecuteSetAction(ActionId, hps);

            if (hps != null)
            {
                hps.Dispose();
                hps = null;
            }

            return rv;
        }
        #endregion
    }

    /// <summary>
    /// 페이지 설정
    /// </summary>
    class PreviewPageSetupDlgActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// Page setup outside the preview: the width and height combos' "other" entry.
    /// </summary>
    class PageSetupDlgActor : HclFrameActor
    {
    }

    /// <summary>
    /// Enters and leaves the print preview.
    /// </summary>
    class PrintPreviewActor : HclFrameActor
    {
    }

    /// <summary>
    /// Closing the preview tab: the engine leaves its preview too.
    /// </summary>
    class CloseActor : HclFrameActor
    {
    }

    /// <summary>
    /// 좌측 표시
    /// </summary>
    class PreviewLeftActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 우측 표시
    /// </summary>
    class PreviewRightActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 상단 표시
    /// </summary>
    class PreviewUpActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 하단 표시
    /// </summary>
    class PreviewDownActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 이전 표시
    /// </summary>
    class PreviewPrevActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 다음 표시
    /// </summary>
    class PreviewNextActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 이전 쪽
    /// </summary>
    class PreviewPrevPageActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 다음 쪽
    /// </summary>
    class PreviewNextPageActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 처음 쪽
    /// </summary>
    class PreviewFirstPageActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 마지막 쪽
    /// </summary>
    class PreviewLastPageActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 쪽번호, 제목표시
    /// </summary>
    class PrintOptionRowColHeaderActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 격자 표시
    /// </summary>
    class PrintOptionGridActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 한 장 넓이
    /// </summary>
    class FitNumIntoCellActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 비율 Up-Down
    /// </summary>
    class PreviewRatioActor : HclNumberEditableActor
    {
        protected override TalretecParameterSet OnGetParameterSet(double value)
        {
            TalretecParameterSet hps = new TalretecParameterSet((int)SetId);
            // The value is truncated to an integer; for example, 87.9 is stored as 87.
            hps.SetUInt(16387, 9, (int)value);

            return hps;
        }
    }


    /// <summary>
    /// 너비 콤보
    /// </summary>
    class PreviewWidthComboActor : HclFrameActor
    {
        #region Actor 오버라이드 메소드
        /// <summary>
        /// 주어진 컨텍스트를 바탕으로 구체적인 명령을 수행한다.
        /// </summary>
        /// <returns>명령의 수행 여부를 반환한다.</returns>
        protected override bool OnRun(RunEventArgs args)
        {
            Combo combo = args.Sender as Combo;

            // Assumes a Combo sender with a valid selection; the selected item's caption is the
            // value sent.
            string widthOption = combo.GetItemAt(combo.SelectedIndex).Caption;

            string other = HclApp.StringManager.GetString("IDS_PageOther", false);
            // The localized "other" entry opens the page setup dialog instead of applying a width.
            if (other.CompareTo(widthOption) == 0)
            {
                return HclApp.ActorManager.Run("PageSetupDlg", this.Marker);
            }

            HclFrame frame = HclApp.Instance.Current;

            if (frame == null)
                return false;

            TalretecAction action = frame.CreateAction((int)ActionId);

            if (action == null)
                return false;

            TalretecParameterSet hps = new TalretecParameterSet(0);
            if (hps == null)
            {
                action.Dispose();
                action = null;

                return false;
            }

            // The caption text itself is passed as the parameter, so the engine must accept the
            // localized item strings.
            hps.SetString(28420, widthOption);

            bool rv = action.Execute(hps);

            if (hps != null)
            {
                hps.Dispose();
                hps = null;
            }

            if (action != null)
            {
                action.Dispose();
                action = null;
            }

            return rv;
        }
        #endregion
    }

    /// <summary>
    /// Mirrors PreviewWidthComboActor, but for height.
    /// </summary>
    class PreviewHeightComboActor : HclFrameActor
    {
        #region Actor 오버라이드 메소드
        /// <summary>
        /// 주어진 컨텍스트를 바탕으로 구체적인 명령을 수행한다.
        /// </summary>
        /// <returns>명령의 수행 여부를 반환한다.</returns>
        protected override bool OnRun(RunEventArgs args)
        {
            Combo combo = args.Sender as Combo;

            string heightOption = combo.GetItemAt(combo.SelectedIndex).Caption;

            string other = HclApp.StringManager.GetString("IDS_PageOther", false);
            // As with width, the localized "other" entry opens page setup.
            if (other.CompareTo(heightOption) == 0)
            {
                return HclApp.ActorManager.Run("PageSetupDlg", this.Marker);
            }

            HclFrame frame = HclApp.Instance.Current;

            if (frame == null)
                return false;

            TalretecAction action = frame.CreateAction((int)ActionId);

            if (action == null)
                return false;

            TalretecParameterSet hps = new TalretecParameterSet(0);
            if (hps == null)
            {
                action.Dispose();
                action = null;

                return false;
            }

            hps.SetString(28420, heightOption);

            bool rv = action.Execute(hps);

            if (hps != null)
            {
                hps.Dispose();
                hps = null;
            }

            if (action != null)
            {
                action.Dispose();
                action = null;
            }

            return rv;
        }
        #endregion
    }

    /// <summary>
    /// 페이지 여백 조정
    /// </summary>
    class PreviewMarginBorderActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 한페이지
    /// </summary>
    class OnePageActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 맞쪽편집
    /// </summary>
    class MirrorPageActor : HclPreviewFrameActor
    {
    }


    /// <summary>
    /// 여러쪽 격자
    /// </summary>
    class SelectMultiplePagesActor : HclFrameActor
    {
        #region Actor 오버라이드 메소드
        /// <summary>
        /// 주어진 컨텍스트를 바탕으로 구체적인 명령을 수행한다.
        /// </summary>
        /// <returns>명령의 수행 여부를 반환한다.</returns>
        protected override bool OnRun(RunEventArgs args)
        {
            RowCol rowCol = args.Sender as RowCol;

            if (rowCol == null)
                return false;

            // A zero row or column count is not a grid, so the action is not run.
            if (rowCol.RowCount == 0 || rowCol.ColCount == 0)
                return false;

            HclFrame frame = HclApp.Instance.Current;

            if (frame == null)
                return false;

            TalretecAction action = frame.CreateAction((int)ActionId);

            if (action == null)
                return false;

            TalretecParameterSet hps = new TalretecParameterSet(2150);
            if (hps == null)
            {
                action.Dispose();
                action = null;

                return false;
            }

            // Rows and columns are passed as two separate values; for example, a 2×3 pick sends 2
            // and 3.
            hps.SetUInt(28672, 9, rowCol.RowCount);
            hps.SetUInt(28673, 9, rowCol.ColCount);

            bool rv = action.Execute(hps);
            if (hps != null)
            {
                hps.Dispose();
                hps = null;
            }

            if (action != null)
            {
                action.Dispose();
                action = null;
            }

            return rv;
        }
        #endregion
    }

    /// <summary>
    /// 여러쪽 보기
    /// </summary>
    class MultiplePagesActor : HclPreviewFrameActor
    {
    }


    /// <summary>
    /// 확대비 콤보
    /// </summary>
    class ZoomListActor : HclFrameActor
    {
        #region Actor 오버라이드 메소드
        /// <summary>
        /// 주어진 컨텍스트를 바탕으로 구체적인 명령을 수행한다.
        /// </summary>
        /// <returns>명령의 수행 여부를 반환한다.</returns>
        protected override bool OnRun(RunEventArgs args)
        {
            Combo combo = args.Sender as Combo;
            if (combo == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return false;

            // UIHelper reads the combo selection and runs the action with it.
            return uiHelper.OnComboBoxSelChange((int)ActionId, combo);
        }
        #endregion
    }

    /// <summary>
    /// 축소
    /// </summary>
    class PreviewZoomDecActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 확대
    /// </summary>
    class PreviewZoomIncActor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// PreviewZoomPage4
    /// </summary>
    class PreviewZoomPage4Actor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// PreviewZoomPage3
    /// </summary>
    class PreviewZoomPage3Actor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// PreviewZoomPage2
    /// </summary>
    class PreviewZoomPage2Actor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// PreviewZoomPage1
    /// </summary>
    class PreviewZoomPage1Actor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 확대 100%
    /// </summary>
    class PreviewZoom100Actor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 확대 125%
    /// </summary>
    class PreviewZoom125Actor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 확대 150%
    /// </summary>
    class PreviewZoom150Actor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 확대 200%
    /// </summary>
    class PreviewZoom200Actor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 확대 250%
    /// </summary>
    class PreviewZoom250Actor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 확대 300%
    /// </summary>
    class PreviewZoom300Actor : HclPreviewFrameActor
    {
    }

    /// <summary>
    /// 확대 400%
    /// </summary>
    class PreviewZoom400Actor : HclPreviewFrameActor
    {
    }

}
