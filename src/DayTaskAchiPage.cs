/*
 * Shows a two-tab window for daily tasks and achievements. Each tab has a pool of items, one per
 * config row, and only the open tab's parent is visible. Show loads the config lists once,
 * subscribes to three events, refreshes both tab red dots and rebuilds both lists. Hide
 * unsubscribes the same handlers and sends the combined red-dot state to the main screen. Progress
 * events only refresh a red dot, while the sync-refresh event also rebuilds the achievement list.
 */
using System.Collections.Generic;
using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;

public class DayTaskAchiPage : UIBase {

    public DayTaskAchiItem dayTaskAchiItemPrefab;
    /// <summary>
    /// 日常任务页面按钮
    /// </summary>
    public Button dayTaskBtn;
    public Text dayTaskBtnText;
    public GameObject dayTaskSelect;
    public Image dayTaskBtnImage;
    public GameObject dayTaskRedPoint;
    /// <summary>
    /// 成就页面按钮
    /// </summary>
    public Button achiBtn;
    public Text achiBtnText;
    public Image achiBtnImage;
    public GameObject achiRedPoint;
    public GameObject achiSelect;
    public GameObject dayTaskParent;
    public Transform dayTaskListTran;
    public GameObject achiParent;
    public Transform achiListTran;
    public Button closeBtn;

    //日常任务数据列表
    List<DayTaskAchiItem> dayTaskItemList = new List<DayTaskAchiItem>();
    //成就任务数据列表
    List<DayTaskAchiItem> achiItemList = new List<DayTaskAchiItem>();

    /// <summary>
    /// Config rows cached across shows; Show reloads them only while a list is empty.
    /// </summary>
    List<DayTaskConfig> dayTaskInfos = new List<DayTaskConfig>();
    List<AchievementConfig> achiInfos = new List<AchievementConfig>();

    //当前选中的页面
    PageType currentPage = PageType.DayTaskPage;

    void Start()
    {
        dayTaskBtn.onClick.AddListener(() => {
            AudioManager.Instance.BtClick();
            OnClickChangePage(PageType.DayTaskPage); });
        achiBtn.onClick.AddListener(() => {
            AudioManager.Instance.BtClick();
            OnClickChangePage(PageType.AchiPage); });
        closeBtn.onClick.AddListener(Hide);
        SwitchPage();
    }

    public override void Show()
    {
        base.Show();
        
        if (achiInfos.Count == 0)
            achiInfos = StaticData.Instance.GetInfoList<AchievementConfig>();
        if (dayTaskInfos.Count == 0)
            dayTaskInfos = StaticData.Instance.GetInfoList<DayTaskConfig>();
        
        // Registration happens on every Show and is undone in Hide, so each Show must be paired
        // with a Hide.
        RegisterEvent();

        UpdateDayTaskPageRedPoint();
        UpdateAchiPageRedPoint();
        
        // Both lists are rebuilt on every Show, including the hidden tab's, so items reflect
        // current progress.
        InitDayTaskData();
        InitAchiData();
        Util.Singleton<AdControl>.Instance.UMTimesSave("task_show");
    }

    #region  日常任务页面逻辑
    /// <summary>
    /// Reuses pooled items: it instantiates prefabs only for rows beyond the pool size, then
    /// initializes one item per row in config order. Example: 3 pooled items and 5 rows give two
    /// new items, then all five are initialized.
    /// </summary>
    void InitDayTaskData()
    {
        if (dayTaskInfos == null)
            return;
        // Static counter on DayTaskAchiItem, set to 0 before the items are initialized again.
        DayTaskAchiItem.asFirstSibindexDayTask = 0;
        //初始化item列表
        for (int i = dayTaskItemList.Count; i < dayTaskInfos.Count; i++)
            dayTaskItemList.Add(Instantiate(dayTaskAchiItemPrefab, dayTaskListTran));
        //激活初始页面所有item
        for (int i = 0; i < dayTaskInfos.Count; i++)
            dayTaskItemList[i].InitDayTaskItem(dayTaskInfos[i]);
    }
    #endregion

    #region 成就任务页面逻辑
    /// <summary>
    /// Walks achievements in config order and, for each type, shows the completed rows plus the
    /// first unfinished one; later rows of that type are skipped. Example: type 1 with rows 101
    /// done, 102 unfinished, 103 gives items for 101 and 102 only. j counts shown items, so pooled
    /// items are filled from index 0 with no gaps.
    /// </summary>
    void InitAchiData()
    {
        if (achiInfos == null)
        {
            return;
        }

        // Maps a type to the id of its first unfinished row; once a type has a key, its later rows
        // are skipped.
        Dictionary<int, int> typeNum = new Dictionary<int, int>();
        DayTaskAchiItem.asFirstSibIndexAchi = 0;
        //初始化item列表
        int j = 0;
        for(int i = 0; i< achiInfos.Count; i ++)
        {
            var info = achiInfos[i];
            if (typeNum.ContainsKey(info.type))
                continue;
                Achievement achievement = DayTaskAchiCtro.Instance.GetAchiByID(info.Id);
                if (achiItemList.Count <= j)
                    achiItemList.Add(Instantiate(dayTaskAchiItemPrefab, achiListTran));
                // A row counts as done when progress reaches taskCount; done rows don't add a key,
                // so the next row of that type is still checked.
                if(achievement.Progress >= info.taskCount)
                {
                    achiItemList[j].InitAchiItem(info, true);
                }
                else
                {
                    typeNum[info.type] = info.Id;
                    achiItemList[j].InitAchiItem(info, false);
                }
                j++;
        }
    }
    #endregion

    #region 小红点逻辑
    ///<summary>
    ///刷新日常任务页面小红点逻辑
    ///</summary>
    public void UpdateDayTaskPageRedPoint(object o = null)
    {
        dayTaskRedPoint.SetActive(DayTaskAchiCtro.Instance.DayTaskPageRedPoint());
    }

    ///<summary>
    ///刷新成就页面小红点逻辑
    ///</summary>
    public void UpdateAchiPageRedPoint(object o = null)
    {
        achiRedPoint.SetActive(DayTaskAchiCtro.Instance.AchiPageRedPoint());
    }

    #endregion

    #region 页面切换逻辑
    ///<summary>
    ///页面切换逻辑
    ///</summary>
    private void OnClickChangePage(PageType page)
    {
        if (currentPage == page)
            return;
        currentPage = page;
        SwitchPage();
    }

    ///<summary>
    ///开关页面的逻辑
    ///</summary>
    private void SwitchPage()
    {
        // Each branch sets all four objects, so exactly one parent and one selection mark are
        // active.
        if (currentPage == PageType.DayTaskPage)
        {
            dayTaskParent.SetActive(true);
            achiParent.SetActive(false);
            dayTaskSelect.SetActive(true);
            achiSelect.SetActive(false);
        }
        else
        {
            dayTaskParent.SetActive(false);
            achiParent.SetActive(true);
            dayTaskSelect.SetActive(false);
            achiSelect.SetActive(true);
        }
    }
    #endregion

    //消息事件
    #region
    void RefreshAchiPage(object o = null)
    {
        UpdateAchiPageRedPoint();
        InitAchiData();
    }
    #endregion

    #region 事件
    //事件
    void RegisterEvent()
    {
        // The handlers take an object argument only to match the event callback shape; it is
        // ignored.
        EventSystem.Register(EventEnum.EVENT_DAYTASK_PROGRESS_CHANGED, UpdateDayTaskPageRedPoint);
        EventSystem.Register(EventEnum.EVENT_ACHI_PROGRESS_CHANGED, UpdateAchiPageRedPoint);
        EventSystem.Register(EventEnum.EVENT_PAGE_SYNC_REFRESH, RefreshAchiPage);
    }
    public override void Hide()
    {
        //销毁事件
        EventSystem.Cancel(EventEnum.EVENT_DAYTASK_PROGRESS_CHANGED, UpdateDayTaskPageRedPoint);
        EventSystem.Cancel(EventEnum.EVENT_ACHI_PROGRESS_CHANGED, UpdateAchiPageRedPoint);
        EventSystem.Cancel(EventEnum.EVENT_PAGE_SYNC_REFRESH, RefreshAchiPage);

        // Sends the controller's combined daily-task and achievement state to the main screen's
        // red dot as the window closes.
        MainRedPointManager.Instance.RefreshRedPoint(RedPointType.DayTaskAndAchi, DayTaskAchiCtro.Instance.MainRedPoint());
        
        base.Hide();
        CSingleton<AudioManager>.Instance.BtClick();
        Util.Singleton<AdControl>.Instance.ShowPicDeal("task_half");
    }
    #endregion



    private enum PageType
    {
        DayTaskPage,
        AchiPage,
    }
}
