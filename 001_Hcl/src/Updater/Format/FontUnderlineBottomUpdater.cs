using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using TalretecGeneralModule = Talretec.General;
using TalretecCommonModule = Talretec.Common;

using Talretec.Base.Native;
using Talretec.Base.Logging;
using Talretec.Base.Function;
using Talretec.Base.Log;
using Talretec.Base.Data;

using HclDefineModule = Hcl.Define;
using HclBusinessModule = Hcl.Business;
using HclEngineWrapperModule = Hcl.EngineWrapper;


namespace Hcl.Updater.Format
{
    /// <summary>
    /// 아래 한줄 밑줄 기능의 모든 업데이터는 HclActionUpdator를 상속 받는다.
    /// </summary>
    class FontUnderlineBottomUpdater : HclActionUpdater
    {
        
    }
}
