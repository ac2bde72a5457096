using HclAppModule;
using Talretec.Controls;

namespace Hcl.Actor.ObjectSelection
{
    class ToggleSelectionShapeActor : HclFrameActor
    {
        /// <summary>
        /// Always returns true, whatever the proxy calls do.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            // 현재가 전체 숨김 상태인지 확인
            bool isAllHidden = HclWSSelectObjectProxy.GetInstance().IsAllShapeHidden();

            // 전체 숨김 상태가 아니면 전체 숨김, 전체 숨김 상태면 전체 보기
            HclWSSelectObjectProxy.GetInstance().ToggleAllShapeHidden(isAllHidden);

            return true;
        }

    }
}
