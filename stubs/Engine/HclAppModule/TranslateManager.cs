// Stand-in for the native engine (HclAppModule): the translation of a frame's document. There is no
// translation service here: the manager keeps the state (items, progress, amounts, errors) that the
// translate actors set and the updaters read. Payment flags are off (unpaid) until set.
using System.Collections.Generic;

namespace HclAppModule
{
    /// <summary>One translated text of the document: a cell, a chart text or a memo.</summary>
    public class TranslateData
    {
        public const int TYPE_TRANSLATE_CELL = 0;
        public const int TYPE_TRANSLATE_CHART = 1;
        public const int TYPE_TRANSLATE_MEMO = 2;

        public string translatedText;

        public int type;

        /// <summary>True once the source text was changed after the translation.</summary>
        public bool isModify;
    }

    public class HclTranslateAuthentication
    {
        /// <summary>The account kinds whose payment a flag tells.</summary>
        public static class AuthenticationType
        {
            public const int AccountsDotDramezaDotCom = 2;
        }
    }

    public class TranslateManager
    {
        public static class TranslateState
        {
            public const int STATE_NONE = 0;
            public const int STATE_READY = 1;
            public const int STATE_START = 2;
            public const int STATE_TRANSLATING = 3;
            public const int STATE_CANCEL = 4;
            public const int STATE_COMPLETE = 5;
        }

        /// <summary>The translated items, in document order.</summary>
        public List<TranslateData> Items { get; } = new List<TranslateData>();

        public int State { get; set; }

        /// <summary>Whether the translation service can be reached; there is none here until set.</summary>
        public bool NetworkAvailable { get; set; }

        /// <summary>The account's payment flags that are on.</summary>
        public HashSet<int> PaymentFlags { get; } = new HashSet<int>();

        public string PreviousTempPath { get; set; }

        public double ProgressValue { get; set; }

        public bool ErrorState { get; set; }

        public bool UpdateResult { get; set; }

        public int LastErrorCode { get; set; } = -1;

        public string LastErrorMessage { get; set; }

        public int TotalAmount { get; set; }

        public int RemainAmount { get; set; }

        public int RemainChargedAmount { get; set; }

        /// <summary>The item last brought into view.</summary>
        public TranslateData ActiveItem { get; private set; }

        public bool CheckTranslateNetworkState()
        {
            return NetworkAvailable;
        }

        public int GetTranslateState()
        {
            return State;
        }

        public int GetTranslateItemsSize()
        {
            return Items.Count;
        }

        public string GetPreviousTempPath()
        {
            return PreviousTempPath;
        }

        public void GetTranslateList(ref List<TranslateData> list)
        {
            list.AddRange(Items);
        }

        public double GetProgressValue()
        {
            return ProgressValue;
        }

        public bool IsErrorState()
        {
            return ErrorState;
        }

        public void SetErrorState(bool error)
        {
            ErrorState = error;
        }

        public bool IsUpdateResult()
        {
            return UpdateResult;
        }

        public void ResetUpdateResult()
        {
            UpdateResult = false;
        }

        /// <summary>Drops from the list the items that are no longer the document's.</summary>
        public void CheckInvalidItem(ref List<TranslateData> list, bool select = false)
        {
            list.RemoveAll(item => !Items.Contains(item));
        }

        public void ActivateTranslateItem(TranslateData item)
        {
            ActiveItem = item;
        }

        public int GetLastErrorCode()
        {
            return LastErrorCode;
        }

        public string GetLastErrorMessage()
        {
            return LastErrorMessage;
        }

        /// <summary>Reads the charged amount left from the account; there is no account service here.</summary>
        public void RefreshPaidRemainAmount()
        {
        }

        public bool GetIsPaymentFlag(int flag)
        {
            return PaymentFlags.Contains(flag);
        }

        /// <summary>Whether the translation account is signed in.</summary>
        public bool GetLogin()
        {
            return TalretecOfficeModule.TalretecTranslatorSessionUIProxy.LoginUserId != null;
        }

        public int GetTranslateTotalAmount()
        {
            return TotalAmount;
        }

        public int GetTranslateRemainAmount()
        {
            return RemainAmount;
        }

        public int GetTranslateRemainChargedAmount()
        {
            return RemainChargedAmount;
        }
    }

    public partial class HclFrameProxy
    {
        private TranslateManager translateManager;

        /// <summary>The translation of the frame's document, made on first use.</summary>
        public TranslateManager GetTranslateManager()
        {
            if (translateManager == null)
            {
                translateManager = new TranslateManager();
            }
            return translateManager;
        }
    }
}
