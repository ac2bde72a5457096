// Stand-in for the maker's UI framework (Talretec.Office.Dlg): the suite's shared dialogs for the cloud,
// the companion tools, asset downloads and picture conversion. There is no window: each gives the answer
// its NextResult holds (none, as when the user closes it, until a caller sets one).
using System;
using System.Collections.Generic;
using Talretec.Controls;

namespace Talretec.Office.Dlg
{
    /// <summary>The cloud sign-in page; a confirmed sign-in opens the cloud session and the translation account's on this machine.</summary>
    public class NetfficeLoginWebViewDlg : IDisposable
    {
        public NetfficeLoginWebViewDlg(Engine engine)
        {
        }

        public static bool? NextResult { get; set; }

        public static bool IsUsable()
        {
            return true;
        }

        public bool? ShowDialog()
        {
            bool? result = NextResult;
            if (result == true)
            {
                HclAppModule.NetfficeUtilProxy.SessionOpen = true;
                new TalretecOfficeModule.TalretecTranslatorSessionUIProxy().Login();
            }
            return result;
        }

        public void Dispose()
        {
        }
    }

    public static class CommonNetfficeFileDlg
    {
        public enum NetfficeDlgType
        {
            Open,
        }
    }

    /// <summary>The cloud's file dialog: the file picked is NextPathName, a file of the cloud folder.</summary>
    public class NetfficeFileDlg : IDisposable
    {
        private string pathName;

        public NetfficeFileDlg(Engine engine, CommonNetfficeFileDlg.NetfficeDlgType type, HclAppModule.HclMarker marker)
        {
        }

        public static bool? NextResult { get; set; }

        public static string NextPathName { get; set; }

        public List<string> Filters { get; } = new List<string>();

        public string DefaultExt { get; private set; }

        public bool IsUsable()
        {
            return HclAppModule.NetfficeUtilProxy.SessionOpen;
        }

        public void AddFilter(string filter)
        {
            Filters.Add(filter);
        }

        public void SetDefaultExt(string ext)
        {
            DefaultExt = ext;
        }

        public bool? ShowDialog()
        {
            pathName = NextResult == true ? NextPathName : null;
            return NextResult;
        }

        public string GetPathName()
        {
            return pathName;
        }

        public void Dispose()
        {
        }
    }

    public enum QRCodeType
    {
        Connect,
    }

    /// <summary>The companion tools' connection dialog, opened on the tab of a tool.</summary>
    public class TalretecToolsConnectionDlg : IDisposable
    {
        public TalretecToolsConnectionDlg(Engine engine, Talretec.Frame.FrameEngine frameEngine, string tabId)
        {
            LastTabId = tabId;
        }

        public static bool? NextResult { get; set; }

        /// <summary>The tab the dialog last opened on.</summary>
        public static string LastTabId { get; private set; }

        public QRCodeType QRCodeType { get; set; }

        public bool? ShowDialog()
        {
            return NextResult;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The QR code that pairs a companion device with the connection service.</summary>
    public class TalretecToolsQRCodeDlg : IDisposable
    {
        public TalretecToolsQRCodeDlg(Engine engine, Talretec.Frame.FrameEngine frameEngine, QRCodeType type, string tabId)
        {
        }

        public static int ShownCount { get; private set; }

        public bool? ShowDialog()
        {
            ShownCount++;
            return true;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Downloads an asset of the suite's store; savePath is where it was saved, null when nothing was.</summary>
    public class ContentsDownloadDlg : IDisposable
    {
        public string savePath;

        public ContentsDownloadDlg(Engine engine, string extension)
        {
        }

        public static bool IsUsable()
        {
            return true;
        }

        public bool? ShowDialog()
        {
            return savePath != null;
        }

        public void Dispose()
        {
        }
    }

    public static class OcrConversionSettingsDlg
    {
        public enum Type
        {
            CELL_TYPE,
        }
    }

    /// <summary>Converts pictures to office files with the suite's OCR service, which is not here: nothing is converted.</summary>
    public class OcrManager
    {
        private static readonly OcrManager instance = new OcrManager();

        public static OcrManager Instance
        {
            get { return instance; }
        }

        /// <summary>The conversions asked for, as the kind of file and the dialog, oldest first.</summary>
        public List<KeyValuePair<OcrConversionSettingsDlg.Type, string>> Requests { get; } = new List<KeyValuePair<OcrConversionSettingsDlg.Type, string>>();

        public bool ExcuteHocr(Engine engine, OcrConversionSettingsDlg.Type type, string dialogId)
        {
            Requests.Add(new KeyValuePair<OcrConversionSettingsDlg.Type, string>(type, dialogId));
            return false;
        }
    }
}
