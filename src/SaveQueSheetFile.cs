/*
 * Carries the cue list and master volume between the live singletons and a saved sheet.
 * PreSaveProc copies both out with cues in QueID order; PostLoadProc disposes the current cues,
 * installs the loaded ones in QueID order and restores the volume through the main form.
 */
using System;
using System.Collections.Generic;

namespace MelbeTro
{
    public class SaveQueSheetFile
    {
        /// <summary>
        /// 比較関数
        /// </summary>
        public static int QueIDCompareFunch(QueItem lhs, QueItem rhs)
        {
            if (lhs == null && rhs == null) return 0;
            if (lhs == null) return -1;
            if (rhs == null) return 1;

            // Same null ordering as QueNoCompareFunch, keyed on QueID.
            return lhs.QueID - rhs.QueID;
        }

        public List<QueItem> m_lstQueItem;

        public float m_fMasterVolume;

        // キューをリストにコピーしてIDでソートする
        public void PreSaveProc(frmMain mainForm)
        {
            // A new list holding the same items, so sorting it leaves the live list in QueNo
            // order.
            m_lstQueItem = new List<QueItem>(QueSheetManager.GetInstance().QueItemList);
            m_lstQueItem.Sort(QueIDCompareFunch);

            m_fMasterVolume = SoundManager.GetInstance().MasterVolume;
        }

        public void PostLoadProc(frmMain mainForm)
        {
            QueSheetManager pInstance = QueSheetManager.GetInstance();

            foreach (QueItem item in pInstance.QueItemList)
            {
                item.Dispose();
            }
            pInstance.QueItemList.Clear();

            // After loading, the live list is in QueID order rather than QueNo order until AddQue
            // sorts it again.
            pInstance.QueItemList = new List<QueItem>(m_lstQueItem);
            pInstance.QueItemList.Sort(QueIDCompareFunch);

            mainForm.RestoreMasterVolume(m_fMasterVolume);
        }

    }
}
