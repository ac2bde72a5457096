// Stand-in for the native engine (HclAppModule): runs the engine's actions on the document a marker
// names. Running an action records it, with its set, on that document.
using System;
using System.Collections.Generic;
using TalretecParameterSetModule;

namespace HclAppModule
{
    public class HclActionManager
    {
        /// <summary>The action that enters and leaves print preview.</summary>
        public const int PrintPreviewActionId = 53314;

        private static readonly HclActionManager instance = new HclActionManager();

        public static HclActionManager GetInstance()
        {
            return instance;
        }

        /// <summary>The actions that take a parameter set.</summary>
        public HashSet<int> ParameterActions { get; } = new HashSet<int>();

        public bool HasParam(int actionId)
        {
            return ParameterActions.Contains(actionId);
        }

        public bool IsEnabledAction(HclMarker marker, int actionId)
        {
            HclDocProxy document = DocumentOf(marker);
            return document != null && !document.DisabledActions.Contains(actionId);
        }

        /// <summary>Runs the action on the marker's document; false when it has none or the action is disabled.</summary>
        public bool ExecuteAction(HclMarker marker, int actionId, TalretecParameterSet set = null)
        {
            if (!IsEnabledAction(marker, actionId))
            {
                return false;
            }
            if (actionId == PrintPreviewActionId)
            {
                marker.Frame.TogglePreview();
                return true;
            }
            TalretecParameterSet copy = set == null ? null : set.Copy();
            DocumentOf(marker).ExecutedActions.Add(new KeyValuePair<int, TalretecParameterSet>(actionId, copy));
            DocumentOf(marker).OnActionRun(actionId, copy);
            return true;
        }

        public TalretecAction CreateAction(HclMarker marker, int actionId)
        {
            return DocumentOf(marker) == null ? null : new TalretecAction(marker, actionId);
        }

        private static HclDocProxy DocumentOf(HclMarker marker)
        {
            return marker == null || marker.Frame == null ? null : marker.Frame.GetDocProxy();
        }
    }

    /// <summary>One engine action bound to a document.</summary>
    public class TalretecAction : IDisposable
    {
        private readonly HclMarker marker;
        private readonly int actionId;

        public TalretecAction(HclMarker marker, int actionId)
        {
            this.marker = marker;
            this.actionId = actionId;
        }

        /// <summary>Fills the set with the values the action last ran with on this document.</summary>
        public bool GetDefault(TalretecParameterSet set)
        {
            HclDocProxy document = marker.Frame.GetDocProxy();
            for (int i = document.ExecutedActions.Count - 1; i >= 0; i--)
            {
                if (document.ExecutedActions[i].Key == actionId && document.ExecutedActions[i].Value != null)
                {
                    set.CopyFrom(document.ExecutedActions[i].Value);
                    break;
                }
            }
            return true;
        }

        public bool Execute(TalretecParameterSet set)
        {
            return HclActionManager.GetInstance().ExecuteAction(marker, actionId, set);
        }

        public void Dispose()
        {
        }
    }
}
