using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using Talretec.Office.Util;
using Talretec.Frame;
using Hcl;
using HclAppModule;
using TalretecOfficeModule;

namespace HclCtrl
{
    /// <summary>
    /// HWP CTRL 사용을 위한 관리 모듈
    /// </summary>
    public class HclCtrlHelperCli : IDisposable
    {
        // 프레임워크 엔진
        private FrameEngine frameEngine;
        private HclMarker marker;

        // 기존 프레임워크에 사용하던 기본 클래스을 cli로 개발한 현재 모듈에서도 동일하게 사용하기 위해 Helper 클래스를 변환 처리
        private ShapeEngineResSite shapeEngineResSite;
        private UIEngineResSite uIEngineResSite;
        private EditorResSite editorResSite;
        private TableResSite tableResSite;
        private ChartResSite chartResSite;
        private DiagramEngineResSite diagramEngineResSite;

        public HclCtrlHelperCli()
        {
            // Both init calls run before the engine is published to HclDlgApp.Instance, so code
            // reaching it through the singleton only sees an initialized engine.
            HclDlgFrameEngine hclDlgFrameEngine = new HclDlgFrameEngine();
            hclDlgFrameEngine.InitHclDlgFrameEngine();
            hclDlgFrameEngine.InitHclDlgFrameEngineEx();
            frameEngine = hclDlgFrameEngine;
            HclDlgApp.Instance.FrameEngine = hclDlgFrameEngine;

            // Every resource site wraps the same ControlEngine instance, so they must be built
            // after the engine is created and share its lifetime.
            shapeEngineResSite = new ShapeEngineResSite(frameEngine.ControlEngine);
            uIEngineResSite = new UIEngineResSite(frameEngine.ControlEngine);
            editorResSite = new EditorResSite(frameEngine.ControlEngine);
            tableResSite = new TableResSite(frameEngine.ControlEngine);
            chartResSite = new ChartResSite(frameEngine.ControlEngine);
            diagramEngineResSite = new DiagramEngineResSite(frameEngine.ControlEngine);

        }

        /// <summary>
        /// 초기화를 수행한다.
        /// </summary>
        public void Init()
        {
            // App이 없는 상태이면 생성한다.
            if (Application.Current == null)
            {
                // WPF Application 에서는 전역으로 App 클래스를 생성해야 하므로 강제로 생성한다.
                // System.Windows 네임스페이스에서 컨트롤 사용하기 위해 반드시 필요하다.
                Application app = new Application();
                // An Application created here has no main window the host can close, so
                // OnExplicitShutdown keeps WPF's dispatcher state alive until the host shuts it
                // down explicitly, rather than ending it when a window closes.
                app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            }

            // Set before frameEngine.Init so the engine starts in embedded-control mode rather
            // than as a standalone application.
            frameEngine.ControlEngine.ActiveXMode = true;

            // HslCtrl 초기화한다.
            frameEngine.Init("hoffice", "110", "HCell");
        }

        public void Exit()
        {
            frameEngine.Exit();
        }

        /// <summary>
        /// OfficeFramewnorkSiteCli 객체를 리턴한다.
        /// </summary>
        /// <returns>IOfficeFramewnorkSiteCli</returns>
        public IOfficeFrameworkSiteCli GetOfficeFrameSiteCli()
        {
            // Returns null instead of throwing when the engine or its framework is not yet
            // available, so callers must check the result.
            if (frameEngine == null || frameEngine.ControlEngine == null || frameEngine.ControlEngine.Framework == null) return null;
            return (IOfficeFrameworkSiteCli)frameEngine.ControlEngine.Framework;
        }

        /// <summary>
        /// ShapeEngineResSite 객체를 리턴한다.
        /// </summary>
        /// <returns>ShapeEngineResSite</returns>
        public ShapeEngineResSite GetShapeEngineResSiteCli()
        {
            return shapeEngineResSite;
        }

        /// <summary>
        /// UIEngineResSite 객체를 리턴한다.
        /// </summary>
        /// <returns>UIEngineResSite</returns>
        public UIEngineResSite GetUIEngineResSiteCli()
        {
            return uIEngineResSite;
        }

        /// <summary>
        /// EditorResSite 객체를 리턴한다.
        /// </summary>
        /// <returns>EditorResSite</returns>
        public EditorResSite GetEditorResSiteCli()
        {
            return editorResSite;
        }

        /// <summary>
        /// TableResSite 객체를 리턴한다.
        /// </summary>
        /// <returns>TableResSite</returns>
        public TableResSite GetTableResSiteCli()
        {
            return tableResSite;
        }

        /// <summary>
        /// ChartResSite 객체를 리턴한다.
        /// </summary>
        /// <returns>ChartResSite</returns>
        public ChartResSite GetChartResSiteCli()
        {
            return chartResSite;
        }

        public DiagramEngineResSite GetDiagramEngineResSiteCli()
        {
            return diagramEngineResSite;
        }

        public unsafe void SetOwner(HWND__* hwnd)
        {
            // The native window handle is stored as an IntPtr; the caller keeps ownership of the
            // window and must keep it valid while the engine uses it.
            frameEngine.ControlEngine.Owner = (IntPtr)hwnd;
        }

        /// <summary>Keeps the host's current marker and gives it to the dialogs and actors through HclDlgApp.</summary>
        public void SetCurrentMarker(HclMarker marker)
        {
            this.marker = marker;
            HclDlgApp.Instance.CurrentMakerGetter = new HclCurrentMakerGetter(marker);
        }

        /// <summary>
        /// Releases nothing itself; Dispose() never calls Exit, so the host has to call Exit on its
        /// own.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        /// <summary>
        /// 리소스 정리
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Called after Dispose(true) so a derived finalizer does not run the cleanup a second
            // time.
            System.GC.SuppressFinalize(this);
        }

    }// end of class


    /// <summary>
    /// CurrentMarkerGetter 클래스
    /// </summary>
    public class HclCurrentMakerGetter : ICurrentMakerGetter
    {
        private HclMarker marker;
        /// <summary>
        /// The marker is fixed at construction; GetCurrentMarker always returns this same instance,
        /// even if it is null.
        /// </summary>
        public HclCurrentMakerGetter(HclMarker marker)
        {
            this.marker = marker;
        }

        public virtual HclMarker GetCurrentMarker()
        {
            return marker;
        }

    }// end of class


}// end of namespace
