/*
 * Runs an OCR conversion through OcrManager, using the cell conversion type and the named dialog,
 * and reports whether that call succeeded.
 */
using System;
using Talretec.Controls;
using System.Windows;
using Talretec.Office.Dlg;
using Hcl;


namespace Hcl.Actor.File
{
    class ConvertPictureToOfficeDlgActor : HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            if (OcrManager.Instance.ExcuteHocr(HclApp.ControlEngine, Talretec.Office.Dlg.OcrConversionSettingsDlg.Type.CELL_TYPE, "ConvertToXLSXDlg") == false)
            {
                return false;
            }
            return true;
        }
    }
}
