/*
 * Lists the saved withdrawal records each time the page is shown, one RecordItem per entry in
 * record order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WithdrawRecordPage : UIBase
{
    public Button backBtn;
    public Transform itemListTran;
    public RecordItem itemPrefab;
    public List<RecordItem> itemList = new List<RecordItem>();

    private void Start()
    {
        backBtn.onClick.AddListener(Hide);
    }

    public override void Show()
    {
        base.Show();
        UpdateUI();
    }

    void UpdateUI()
    {
        // Pooled items are reused, and new ones are instantiated only when the records outnumber
        // them.
        for (int i = 0; i < PlayerInfoCtro.playerInfoData.recordList.Count; i++)
        {
            var record = PlayerInfoCtro.playerInfoData.recordList[i];

            if (i >= itemList.Count)
            { 
                RecordItem ri = Instantiate(itemPrefab, itemListTran);
                itemList.Add(ri);
            }
            itemList[i].Init(record);
        }
    }

    public override void Hide()
    {
        base.Hide();
    }
}
