/*
 * Drives a friends window with two halves: a grouped contact list and a private chat panel for one
 * selected contact. Init loads config tables, registers event listeners and builds the list, and
 * it stores which contact the chat targets in m_friendRoleId. Messages are composed in an input
 * field that can mix typed text with emoji, pet, prop and position tokens tracked by
 * m_replaceTemplates; on send these tokens are expanded and the text goes to ChatService. Voice
 * messages are recorded between button down and up, timed in Update, trimmed and sent as bytes.
 * Service events make the window rebuild the list or reload the open conversation, and a CloseWnd
 * event with this window's id removes the listeners.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Tower;
using LuaInterface;
using Data.Beans;

/// <summary>
/// A MonoBehaviour that resolves its UI nodes by fixed child paths in Awake, so renaming any node
/// under WindowContent breaks it. Init must be called after Awake before the list or the chat is
/// used, because Init sets canvasScaler, the config-driven maps and the character limit.
/// </summary>
public class FriendsWnd : MonoBehaviour
{

    /// <summary>
    /// Maps a bubble id from the chat bubble config to its sprite name. It is rebuilt in Init,
    /// where a repeated id overwrites the earlier entry instead of throwing, and it is read through
    /// GetBubbleIcon.
    /// </summary>
    public Dictionary<int, string> m_BubbleIcon = new Dictionary<int, string>();
    private string m_atlasName = string.Empty;
    private string m_chatBubbleAtlasName = string.Empty;
    /// <summary>
    /// Old/new text pairs that CreateRichText appends to. Nothing in this class reads or clears the
    /// list.
    /// </summary>
    private List<ChatData> m_templist = new List<ChatData>();
    /// <summary>
    /// Holds 50 until Init replaces it with the global config int param for id 10105 and copies it
    /// onto the input field. The token builders and CreateRichText compare lengths against it.
    /// </summary>
    private int m_characterLimit = 50;
    public int m_id;
    private ZUIButton m_btnBiaoqing;
    private ZUIInputField m_intchat;
    private ZUIButton m_btnSent;
    private GameObject m_btnyuyin;
    private ZUIList m_contentList;
    private ZUIText m_contenName;
    private GameObject m_Myvoicechat;
    private GameObject m_wordchat;
    private GameObject m_voicechat;
    private GameObject m_Mywordchat;
    private ZUIList m_friendList;
    /// <summary>
    /// Header labels for the four contact groups, plus two formatted prompts. InitFriendList passes
    /// the group labels into each header cell.
    /// </summary>
    private string m_friendName = "好友";
    private string m_stranger = "最近联系人";
    private string m_blacklist = "黑名单";
    private string m_enemy = "仇人";
    private string m_selectDes = "与{0}聊天";
    private string m_unSelectDes = "请选择一个好友";
    private GameObject m_emoji;
    private GameObject m_imgClose;
    private GameObject m_Prefab;
    private GameObject m_btn1;

    private GameObject m_imgotherDropDown;
    private GameObject m_imgdropDown;

    private GameObject m_propsPages;

    private ZUIButton m_btnseeOther;
    private ZUIButton m_btnseeOther1;
    private ZUIButton m_btnaddFriend2;
    private ZUIButton m_btnmoveOut;
    private ZUIButton m_btnblacklist;
    private ZUIButton m_btntalk;
    private ZUIButton m_btnenemy;

    private ZUIButton m_btnaddFriend;
    private ZUIButton m_btnsendGift;
    private ZUIButton m_btnteamInvite;
    private ZUIButton m_btndelete;
    private ZUIButton btnjointeam;

    private ZUIFrameAnimation m_anyuyin;
    private ZUIText m_texyuyin;

    private Vector3 m_voiceClickPos = Vector3.zero;
    public float m_textOffset = 70f;
    public float m_voiceOffset = 80f;
    private GameObject m_sendInfoWnd;
    private GameObject m_sendWndClose;
    private GameObject m_sendWndBack;

    /// <summary>
    /// Per-frame animation sprite names. Awake hands them, with mAtlas, to the recording indicator
    /// animation.
    /// </summary>
    bool m_talkMuteState;
    string[] aniArr = { "ui_zs_liaotian_008", "ui_zs_liaotian_009", "ui_zs_liaotian_010" };
    private string mAtlas = "UI_Sgp_liaotian";
    private bool mHasMicroPhonePermission;
    private string mDeviceName;

    private bool mHasMicroPhone;

    /// <summary>
    /// Seconds since the current recording started. Update advances it only while mFlag is true.
    /// </summary>
    private float mCostTime;
    /// <summary>
    /// True while a voice recording is in progress. _OnVoiceDown sets it and _OnVoiceUp clears it,
    /// so a second release does nothing.
    /// </summary>
    private bool mFlag;
    /// <summary>
    /// Last whole second shown on the recording label. Update uses it so the label is rewritten
    /// once per second, not every frame.
    /// </summary>
    private int mDisplayTime;
    public bool mLoop;
    /// <summary>
    /// Maximum recording length in seconds, passed to Microphone.Start. Update also uses it to stop
    /// a recording automatically.
    /// </summary>
    public int mLengthSec = 10;
    /// <summary>
    /// Sample rate in Hz for Microphone.Start.
    /// </summary>
    public int mFrequency = 8000;
    private AudioClip mAudioClip;
    private CanvasScaler canvasScaler;
    /// <summary>
    /// Expansion flags for the four groups. SetOpenState keeps at most one of them true;
    /// InitFriendList lists a group's members only while its flag is true.
    /// </summary>
    private bool m_isFriendOpen = false;
    private bool m_isStranger = false;
    private bool m_isBlackListOpen = false;
    private bool m_isEnemy = false;
    /// <summary>
    /// Ratios from the reference screen size to the real screen, set by calculateScaleFactor in
    /// Awake. The -1 start value stays until Awake runs.
    /// </summary>
    private float mScaleFactorW = -1f;
    private float mScaleFactorH = -1f;

    public ZUICheckBoxGroup m_checkBoxGroup;

    private Dictionary<int, string> m_ProfessionalIcon = new Dictionary<int, string>(3);

    /// <summary>
    /// Index of the selected list cell; -1 means no contact is chosen. SetSelectID sets it and uses
    /// it to pick the header text.
    /// </summary>
    private int m_curSelect = -1;

    /// <summary>
    /// Relation type, cast from ERelationType, of the contact whose menu was opened last. _OnDelete
    /// and _OnRemove branch on it.
    /// </summary>
    private int m_selectedType = 0;

    private string m_selectedRoleId = string.Empty;

    private string m_selectedRoleName = string.Empty;

    private float m_bubbleOffset = 90f;
    /// <summary>
    /// Hidden rich text used only to measure message heights. _AddItemShow writes each message into
    /// it before sizing that message's cell.
    /// </summary>
    private ZUIRichTextNew m_txt;
    private RectTransform m_txtRect;
    private FriendChatVoice m_lastChatVoice;
    private bool m_isPlayVoice = false;

    /// <summary>
    /// Role id of the contact the chat panel sends to. Text and voice sending both refuse to act
    /// while it is empty.
    /// </summary>
    string m_friendRoleId = string.Empty;

    private ZUITableTitle m_btnAcceleratorEmoji;
    private ZUITableTitle m_btnAcceleratorHistory;
    private ZUITableTitle m_btnAcceleratorProps;
    private ZUITableTitle m_btnAcceleratorPet;
    private ZUIButton m_btnAcceleratorPosition;

    /// <summary>
    /// Cells per page in the pet and prop grids.
    /// </summary>
    private const int s_acceleratorIconPageSize = 18;
    private ChatWndDynamicGridLayout m_acceleratorPetList;
    private ChatWndDynamicGridLayout m_acceleratorPropList;

    /// <summary>
    /// History of sent messages. It is static, so every window instance shares it and it outlives
    /// any one window; each entry is laid out as the comment in CacheHistoryText describes.
    /// </summary>
    private static List<object[]> s_acceleratorHistoryText = new List<object[]>();
    private GameObject[] m_acceleratorHistoryObject;
    /// <summary>
    /// Number of history rows in the prefab and the cap on s_acceleratorHistoryText; the oldest
    /// entry is dropped first.
    /// </summary>
    private const int s_acceleratorHistorySize = 6;
    /// <summary>
    /// History rows show at most this many characters of the raw input, followed by
    /// s_acceleratorHistoryTextOverflowSuffix.
    /// </summary>
    private const int s_acceleratorHistoryTextMaxLength = 14;
    private const string s_acceleratorHistoryTextOverflowSuffix = "...";

    /// <summary>
    /// Number of emoji pages built by initEmoji, with the template page not counted.
    /// </summary>
    private int m_emojiPageCount = 0;
    private float m_emojiPageHeight = 0.0f;
    /// <summary>
    /// One "selected" marker per emoji page. RefreshEmojiPage shows only the marker of the current
    /// page.
    /// </summary>
    private List<GameObject> m_pageNodeList = new List<GameObject>();
    private GameObject m_emojiContent;

    private GameObject m_acceleratorPanel;
    private GameObject m_windowContent;

    /// <summary>
    /// Window content positions for the accelerator panel: m_endPos is m_startPos raised by the
    /// height of the frameSize node. For example, a start y of 0 and a frame height of 300 give an
    /// end y of 300.
    /// </summary>
    private Vector3 m_startPos;
    private Vector3 m_endPos;

    /// <summary>
    /// Maps an emoji sprite name to its config display name. _OnClickEmoji looks it up by the
    /// clicked sprite.
    /// </summary>
    private Dictionary<string, string> m_biaoQingDic = new Dictionary<string, string>();

    /// <summary>
    /// Tokens for the emoji, pets, props and position inserted into the input. It counts against
    /// the character limit in add, expands tokens in doReplace, and is cloned into history entries.
    /// </summary>
    private ChatWndReplaceTemplates m_replaceTemplates = new ChatWndReplaceTemplates();

    private GameObject m_tabQipao;
    private GameObject m_tabXiangkuang;
    private ZUITable m_propsTable;

    /// <summary>
    /// Messages of the conversation last drawn in the chat panel. It is replaced with an empty list
    /// when the service has no chat data for the contact.
    /// </summary>
    private List<CChatParam> currentList;

    /// <summary>
    /// Static registry of link arguments with 1000 passed to its constructor. OnClike resolves a
    /// clicked link index through it, and _AddItemShow filters message text through it.
    /// </summary>
    public static ChatWndEventArgs s_eventArgs = new ChatWndEventArgs(1000);
    private GameObject m_QinMiDu;
    private GameObject m_btnqinmiClose;
    private GameObject m_btnqinmiduClose1;
    private GameObject m_btnqinmiduClose2;
    private ZUIText m_txtName;
    private ZUIText m_txtQinMiDuNum;
    private ZUIText m_txtLevelNum;
    private ZUIList m_list;
    private ZUIText m_txtDisc;
    private GameObject m_ShuXing;

    /// <summary>
    /// Click handler shared by the three close targets of the intimacy panel.
    /// </summary>
    private void _CloseTips(GameObject go, PointerEventData arg2)
    {
        m_QinMiDu.SetActive(false);
    }
    /// <summary>
    /// Fills the intimacy panel with a name, level, intimacy value and description, then shows it.
    /// </summary>
    public void OpenTips(int level, int qinmi, string name, string des)
    {
        m_txtName.text = name;
        m_txtLevelNum.text = level.ToString();
        m_txtDisc.text = des;
        m_txtQinMiDuNum.text = qinmi.ToString();
        m_QinMiDu.SetActive(true);
    }




    private ZUITable m_acceleratorTab;
    /// <summary>
    /// Tab change callback of the accelerator table; it only logs the index and the name of the
    /// panel shown.
    /// </summary>
    void _OnTabal(int index)
    {
        Debuger.Log("快捷聊天页签", index, "显示", m_acceleratorTab.TablePanels[index].name);
    }
    /// <summary>
    /// Caches every UI node, wires the handlers, hides the item templates and menus, builds the
    /// emoji pages and pet and prop grids, and checks microphone access. It uses only data found in
    /// the scene and config, so it runs before Init.
    /// </summary>
    void Awake()
    {

        m_QinMiDu = transform.Find("WindowContent/QinMiDu").gameObject;
        m_btnqinmiClose = transform.Find("WindowContent/QinMiDu/btnClose").gameObject;
        m_ShuXing = transform.Find("WindowContent/QinMiDu/Tips2/Mid/ZUIList/Content/ShuXing").gameObject;
        m_btnqinmiduClose1 = transform.Find("WindowContent/QinMiDu/close").gameObject;
        m_btnqinmiduClose2 = transform.Find("WindowContent/QinMiDu/image_unclick").gameObject;
        m_txtName = transform.Find("WindowContent/QinMiDu/Tips1/Up/txtName").GetComponent<ZUIText>();
        m_txtQinMiDuNum = transform.Find("WindowContent/QinMiDu/Tips1/Up/txtQinMiDuNum").GetComponent<ZUIText>();
        m_txtLevelNum = transform.Find("WindowContent/QinMiDu/Tips1/Up/txtLevelNum").GetComponent<ZUIText>();
        m_list = transform.Find("WindowContent/QinMiDu/Tips2/Mid/ZUIList").GetComponent<ZUIList>();
        m_txtDisc = transform.Find("WindowContent/QinMiDu/Tips1/Mid/txtDisc").GetComponent<ZUIText>();

        // OverWriteEventListener is used, so the handler replaces whatever click listener the node
        // already had.
        UIExtension.OverWriteEventListener(m_btnqinmiClose, ZUIEventType.Click, _CloseTips);
        UIExtension.OverWriteEventListener(m_btnqinmiduClose1, ZUIEventType.Click, _CloseTips);
        UIExtension.OverWriteEventListener(m_btnqinmiduClose2, ZUIEventType.Click, _CloseTips);

        m_btnBiaoqing = transform.Find("WindowContent/imgtips/Down/btnBiaoqing").GetComponent<ZUIButton>();
        m_intchat = transform.Find("WindowContent/imgtips/Down/intchat").GetComponent<ZUIInputField>();
        m_btnSent = transform.Find("WindowContent/imgtips/Down/btnSent").GetComponent<ZUIButton>();
        m_btnyuyin = transform.Find("WindowContent/imgtips/Down/btnyuyin").gameObject;

        m_contentList = transform.Find("WindowContent/imgtips/right/contentList").GetComponent<ZUIList>();
        m_contenName = transform.Find("WindowContent/imgtips/right/nameBag/contenName").GetComponent<ZUIText>();

        m_friendList = transform.Find("WindowContent/FriendList").GetComponent<ZUIList>();

        m_emoji = transform.Find("WindowContent/imgtips/chatAccelerators").gameObject;
        m_imgClose = transform.Find("WindowContent/imgtips/chatAccelerators/btnClose").gameObject;
        m_Myvoicechat = transform.Find("WindowContent/imgtips/right/contentList/Content/Myvoicechat").gameObject;
        m_wordchat = transform.Find("WindowContent/imgtips/right/contentList/Content/wordchat").gameObject;
        m_voicechat = transform.Find("WindowContent/imgtips/right/contentList/Content/voicechat").gameObject;
        m_Mywordchat = transform.Find("WindowContent/imgtips/right/contentList/Content/Mywordchat").gameObject;
        m_Prefab = transform.Find("WindowContent/FriendList/Content/Prefab").gameObject;
        m_btn1 = transform.Find("WindowContent/FriendList/Content/Prefab0").gameObject;

        m_imgotherDropDown = transform.Find("WindowContent/imgotherDropDown").gameObject;
        m_imgdropDown = transform.Find("WindowContent/imgdropDown").gameObject;


        m_propsPages = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/content/props/pages").gameObject;

        // The list's checkbox group controls which cell is checked. Init unchecks all cells, and
        // MinOnLen is set to 0 below so that no cell needs to stay checked.
        m_checkBoxGroup = m_friendList.GetComponent<ZUICheckBoxGroup>();

        m_anyuyin = transform.Find("WindowContent/imgtips/anyuyin/anyuyin").GetComponent<ZUIFrameAnimation>();
        m_texyuyin = transform.Find("WindowContent/imgtips/anyuyin/anyuyin/texyuyin").GetComponent<ZUIText>();

        m_txt = transform.Find("WindowContent/txt").GetComponent<ZUIRichTextNew>();

        m_btnseeOther = transform.Find("WindowContent/imgotherDropDown/imgbg /btnseeOther").GetComponent<ZUIButton>();
        m_btnaddFriend2 = transform.Find("WindowContent/imgotherDropDown/imgbg /btnaddFriend2").GetComponent<ZUIButton>();
        m_btnmoveOut = transform.Find("WindowContent/imgotherDropDown/imgbg /btnmoveOut").GetComponent<ZUIButton>();
        m_btnblacklist = transform.Find("WindowContent/imgdropDown/imgbg /btnblacklist").GetComponent<ZUIButton>();
        m_btntalk = transform.Find("WindowContent/imgdropDown/imgbg /btntalk").GetComponent<ZUIButton>();
        m_btnenemy = transform.Find("WindowContent/imgdropDown/imgbg /btnenemy").GetComponent<ZUIButton>();

        m_btnaddFriend = transform.Find("WindowContent/imgdropDown/imgbg /btnaddFriend").GetComponent<ZUIButton>();
        m_btnsendGift = transform.Find("WindowContent/imgdropDown/imgbg /btnsendGift").GetComponent<ZUIButton>();
        m_btnteamInvite = transform.Find("WindowContent/imgdropDown/imgbg /btnteamInvite").GetComponent<ZUIButton>();
        m_btndelete = transform.Find("WindowContent/imgdropDown/imgbg /btndelete").GetComponent<ZUIButton>();
        m_btnseeOther1 = transform.Find("WindowContent/imgdropDown/imgbg /btnseeOther").GetComponent<ZUIButton>();

        btnjointeam = transform.Find("WindowContent/imgdropDown/imgbg /btnjointeam").GetComponent<ZUIButton>();

        m_acceleratorPanel = transform.Find("WindowContent/imgtips/chatAccelerators").gameObject;
        m_windowContent = transform.Find("WindowContent").gameObject;
        m_txtRect = m_txt.GetComponent<RectTransform>();
        // A click on the dim background of either menu closes the clicked menu itself through
        // _OnCloseMenu.
        UIExtension.OverWriteEventListener(m_imgotherDropDown, ZUIEventType.Click, _OnCloseMenu);
        UIExtension.OverWriteEventListener(m_imgdropDown, ZUIEventType.Click, _OnCloseMenu);

        // The talk entry of the menu opens the chat panel for curFriendChatData.
        UIExtension.OverWriteEventListener(m_btntalk.gameObject, ZUIEventType.Click, _SendInfo);

        // Both menus start hidden. OpenMenu shows the one matching the contact's type.
        m_imgdropDown.SetActive(false);
        m_propsPages.SetActive(true);
        m_imgotherDropDown.SetActive(false);
        // Listeners are cleared before being added so that the onClick events do not collect
        // duplicate handlers.
        m_btnseeOther.onClick.RemoveAllListeners();
        m_btnseeOther1.onClick.RemoveAllListeners();
        m_btnaddFriend2.onClick.RemoveAllListeners();
        m_btnmoveOut.onClick.RemoveAllListeners();
        m_btnblacklist.onClick.RemoveAllListeners();
        m_btnenemy.onClick.RemoveAllListeners();

        m_btnaddFriend.onClick.RemoveAllListeners();
        m_btnteamInvite.onClick.RemoveAllListeners();
        m_btndelete.onClick.RemoveAllListeners();
        m_btnsendGift.onClick.RemoveAllListeners();

        m_btnseeOther1.onClick.AddListener(_OnSeeOther);
        m_btnseeOther.onClick.AddListener(_OnSeeOther);
        m_btnaddFriend2.onClick.AddListener(_OnBlacklistAddFriend);
        m_btnmoveOut.onClick.AddListener(_OnRemove);
        m_btnblacklist.onClick.AddListener(_OnBlackList);
        m_btnenemy.onClick.AddListener(_OnAddEnemy);
        m_btnaddFriend.onClick.AddListener(_OnAddFriend);
        m_btnteamInvite.onClick.AddListener(_OnTeamInvite);
        m_btndelete.onClick.AddListener(_OnDelete);
        m_btnsendGift.onClick.AddListener(_OnSendGift);

        UIExtension.OverWriteEventListener(btnjointeam.gameObject, ZUIEventType.Click, _OnBtnjointeam);
        // Needs to run before any call to ScreenToUIPoint, which multiplies by these factors.
        calculateScaleFactor();
        // The four message cells and the two list cells are templates that AddCell copies, so the
        // originals stay hidden.
        m_Myvoicechat.SetActive(false);
        m_Mywordchat.SetActive(false);
        m_wordchat.SetActive(false);
        m_voicechat.SetActive(false);
        m_Prefab.SetActive(false);
        m_btn1.SetActive(false);
        m_btnteamInvite.gameObject.SetActive(false);
        btnjointeam.gameObject.SetActive(false);
        m_btnenemy.gameObject.SetActive(false);

        // Holding the voice button records and releasing it sends, using separate down and up
        // events.
        UIExtension.OverWriteEventListener(m_btnyuyin, ZUIEventType.Down, _OnVoiceDown);
        UIExtension.OverWriteEventListener(m_btnyuyin, ZUIEventType.Up, _OnVoiceUp);

        // Sets up the recording indicator animation with the three sprite names at 3.33 using
        // _OnSetImage to load each frame.
        m_anyuyin.Initialize(aniArr, mAtlas, _OnSetImage, 3.33f, true, false, true);


        UIExtension.OverWriteEventListener(m_imgClose, ZUIEventType.Click, _CloseEmoji);

        m_btnBiaoqing.onClick.AddListener(_OnBiaoQing);

        m_btnSent.onClick.AddListener(_OnTextSend);

        // Emoji pages are built once here from config, so a config change needs the window to be
        // recreated.
        GameObject ObjectGrid = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/content/emoji/pages").gameObject;
        GameObject ObjectPage = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/content/emoji/pager").gameObject;
        initEmoji(ObjectGrid, ObjectPage);

        // Six fixed history rows, found by the names row1 to row6, start hidden until
        // CacheHistoryText fills them.
        m_acceleratorHistoryObject = new GameObject[s_acceleratorHistorySize];
        for (int t = 0; t != s_acceleratorHistorySize; ++t)
        {
            m_acceleratorHistoryObject[t] = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/content/history/row" + (t + 1).ToString()).gameObject;
            m_acceleratorHistoryObject[t].SetActive(false);
        }



        m_acceleratorTab = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/table").GetComponent<ZUITable>();
        m_acceleratorTab.ChangeIndexCallback = _OnTabal;
        m_btnAcceleratorEmoji = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/table/content/tabEmoji").GetComponent<ZUITableTitle>();
        m_btnAcceleratorHistory = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/table/content/tabHistory").GetComponent<ZUITableTitle>();
        m_btnAcceleratorProps = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/table/content/tabProps ").GetComponent<ZUITableTitle>();
        m_btnAcceleratorPet = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/table/content/tabPet").GetComponent<ZUITableTitle>();
        m_btnAcceleratorPosition = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/table/content/tabPosition").GetComponent<ZUIButton>();

        string path = "WindowContent/imgtips/chatAccelerators/imgBg/content/props/";                    // 道具面板的节点路径.
        string path_e = "WindowContent/imgtips/chatAccelerators/imgBg/content/pet/";                    // 宠物面板的节点路径.

        // The prop and pet grids share one layout class with pages of s_acceleratorIconPageSize
        // cells. Both are filled only when their tab is opened.
        m_acceleratorPropList = new ChatWndDynamicGridLayout(s_acceleratorIconPageSize,                 // 面板类.
            transform.Find(path + "pager").gameObject,                  // 页码组件.
            transform.Find(path + "pager/prefab").gameObject,           // 页码(已选中)组件.
            transform.Find(path + "pages").gameObject,                  // 翻页控件.
            transform.Find(path + "pages/content").gameObject,          // 翻页控件content节点.
            transform.Find(path + "pages/content/pagePrefab").gameObject,   // 翻页控件每页节点.
            transform.Find(path + "pages/content/pagePrefab/cellPrefab").gameObject     // 每页内的格子节点.
            );

        m_acceleratorPetList = new ChatWndDynamicGridLayout(s_acceleratorIconPageSize,                 // 面板类.
            transform.Find(path_e + "pager").gameObject,                  // 页码组件.
            transform.Find(path_e + "pager/prefab").gameObject,           // 页码(已选中)组件.
            transform.Find(path_e + "pages").gameObject,                  // 翻页控件.
            transform.Find(path_e + "pages/content").gameObject,          // 翻页控件content节点.
            transform.Find(path_e + "pages/content/pagePrefab").gameObject,   // 翻页控件每页节点.
            transform.Find(path_e + "pages/content/pagePrefab/cellPrefab").gameObject     // 每页内的格子节点.
            );

        // Reads the accelerator frame height and derives the raised position of the window content
        // from it.
        float bgHeight = transform.Find("WindowContent/imgtips/chatAccelerators/frameSize").gameObject.GetComponent<RectTransform>().sizeDelta.y;
        m_startPos = m_windowContent.transform.localPosition;
        m_endPos.Set(m_startPos.x, m_startPos.y + bgHeight, m_startPos.z);

        m_btnAcceleratorPosition.onClick.AddListener(_OnClickAcceleratorMyPosition);
        m_btnAcceleratorPet.OnSelect += _OnOpenAcceleratorPetPanel;
        m_btnAcceleratorProps.OnSelect += _OnOpenAcceleratorPropsPanel;


        m_acceleratorPropList.onCellClick = _OnClickAcceleratorPropCell;
        m_acceleratorPetList.onCellClick = _OnClickAcceleratorPetCell;
        // Permission and device are probed once at Awake. The first device name is kept, but
        // recording itself takes its device name from ChatExtend.
        if (Application.HasUserAuthorization(UserAuthorization.Microphone))
        {
            mHasMicroPhonePermission = true;
            if (Microphone.devices.Length > 0)
            {
                mDeviceName = Microphone.devices[0];
                mHasMicroPhone = true;

            }
            else
            {
                mHasMicroPhone = false;
            }
        }
        else
        {
            mHasMicroPhonePermission = false;
        }

        // The list cells come from explicit prefabs passed to AddCell instead of a built-in
        // template.
        m_friendList.UseTemplate = false;
        m_checkBoxGroup.MinOnLen = 0;

        m_tabQipao = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/table/content/taQipao").gameObject;
        m_tabXiangkuang = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/table/content/tabXiangkuang").gameObject;
        m_propsTable = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/content/props/Table").GetComponent<ZUITable>();
        UIExtension.OverWriteEventListener(m_tabQipao, ZUIEventType.Click, _OnQiPao);
        UIExtension.OverWriteEventListener(m_tabXiangkuang, ZUIEventType.Click, _OnXiangKuang);

        // Selecting a props sub-tab reloads the prop grid with the matching filter through
        // _OnPropsTable.
        m_propsTable.ChangeIndexCallback = _OnPropsTable;


        m_sendInfoWnd = transform.Find("WindowContent/imgtips").gameObject;
        m_sendWndClose = transform.Find("WindowContent/imgtips/close").gameObject;
        m_sendWndBack = transform.Find("WindowContent/imgtips/back").gameObject;

        // The close button and the background both hide the chat panel without clearing the
        // selection.
        UIExtension.OverWriteEventListener(m_sendWndClose, ZUIEventType.Click, _CloseSentWnd);
        UIExtension.OverWriteEventListener(m_sendWndBack, ZUIEventType.Click, _CloseSentWnd);

    }


    /// <summary>
    /// Hides the chat panel only. m_friendRoleId stays set, so voice and text can still target the
    /// last contact.
    /// </summary>
    void _CloseSentWnd(GameObject arg1, PointerEventData arg2)
    {
        m_sendInfoWnd.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the chat panel for the contact in curFriendChatData: it sets the send target, marks
    /// the chat read, refreshes that contact's list cell, and appends the stored messages. Then it
    /// scrolls to the newest message. When curFriendChatData is null the panel opens with whatever
    /// m_contentList already holds.
    /// </summary>
    void _SendInfo(GameObject arg1, PointerEventData arg2)
    {
        if (curFriendChatData != null)
        {
            m_friendRoleId = curFriendChatData.m_friendData.roleId;

            curFriendChatData.m_isReading = false;
            FriendsService.GetInstance().SetPlayerIsReading(m_friendRoleId, false);
            // Redraws the selected cell so its unread state matches the flag just cleared.
            m_friendList.RefreshView(m_curSelect);

            PlayerChatData chatData = FriendsService.GetInstance().GetPlayerChatData(m_friendRoleId);
            currentList = chatData != null ? chatData.m_chatList : new List<CChatParam>();
            for (int i = 0; i < currentList.Count; i++)
            {
                _AddItemShow(currentList[i]);
            }
        }
        // Reposition lays out the cells just added; GotoIndex then scrolls to the last one.
        m_contentList.Reposition();
        if (m_contentList.GetCellLength() > 0)
        {
            m_contentList.GotoIndex(m_contentList.GetCellLength() - 1);
        }
        m_sendInfoWnd.gameObject.SetActive(true);

        m_imgdropDown.SetActive(false);
    }

    /// <summary>
    /// Asks ChatService to join the team of the contact whose menu is open, then closes the menu.
    /// </summary>
    void _OnBtnjointeam(GameObject arg1, PointerEventData arg2)
    {
        ChatService.GetInstance().ReqJoinTeam(m_selectedRoleId);
        m_imgdropDown.SetActive(false);
    }

    /// <summary>
    /// Both arguments set: pushes one entry into the shared history, dropping the oldest entries
    /// while there are six or more, then redraws all rows. Called without arguments it only
    /// redraws. For example, a 20-character input shows as its first 14 characters followed by
    /// "...".
    /// </summary>
    void CacheHistoryText(string richtext = null, string template = null)
    {
        if (richtext != null)
        {
            // The truncated row text comes from template, the raw input, not from the expanded
            // rich text.
            string shortText = template;
            if (shortText.Length > s_acceleratorHistoryTextMaxLength)
            {
                shortText = shortText.Substring(0, s_acceleratorHistoryTextMaxLength) + s_acceleratorHistoryTextOverflowSuffix;
            }
            // A loop and not a single RemoveAt, so the cap still holds if the list is somehow over
            // size.
            while (s_acceleratorHistoryText.Count >= s_acceleratorHistorySize)
            {
                s_acceleratorHistoryText.RemoveAt(0);
            }
            s_acceleratorHistoryText.Add(new object[] { richtext, shortText, template, m_replaceTemplates.clone() });    // 存储的字段为,原富文本模板,截断后的文本,原始文本,替换参数.
        }

        // Row i shows entry i, so the oldest message stays on the top row. Rows beyond the entry
        // count are hidden.
        for (int i = 0; i != s_acceleratorHistorySize; ++i)
        {
            bool isShow = i < s_acceleratorHistoryText.Count;
            m_acceleratorHistoryObject[i].SetActive(isShow);
            if (isShow)
            {
                var strfff = s_acceleratorHistoryText[i][0] as string;
                var temp_str = s_acceleratorHistoryText[i][1] as string;
                var tempTextStr = s_acceleratorHistoryText[i][2] as string;
                var replaceTemplates = s_acceleratorHistoryText[i][3] as ChatWndReplaceTemplates;

                var richText = m_acceleratorHistoryObject[i].transform.Find("txtContent").GetComponent<ZUIRichTextNew>();

                richText.SetImageSetter(_OnSetImage);
                // Rich text is enabled for a row only when the stored expanded text contains an
                // angle-bracket tag.
                richText.supportRichText = Regex.IsMatch(strfff, "<([^>]+?)>");

                richText.text = temp_str;

                GameObject histoyObject = m_acceleratorHistoryObject[i].transform.Find("imgContent").gameObject;
                RectTransform rt_bg = histoyObject.GetComponent<RectTransform>();
                // Clicking a row puts the raw input back in the field and restores a clone of its
                // tokens. The clone lets later edits leave the history entry as it was.
                UIExtension.OverWriteEventListener(histoyObject, ZUIEventType.Click, (obj, ed) =>
                {
                    m_intchat.text = tempTextStr;
                    m_replaceTemplates = replaceTemplates.clone();
                }

                );

                // After each relayout the row background is resized to the text's preferred width
                // plus 20 pixels of padding.
                richText.SetOnRelayout(() =>
                {
                    rt_bg.sizeDelta = new Vector2(richText.preferredWidth + 20, rt_bg.sizeDelta.y);
                });
            }
        }
    }


    /// <summary>
    /// Link-click entry point with a name and data signature; the name is ignored and data is
    /// forwarded.
    /// </summary>
    public void _OnClike(string name, string data) {
        OnClike(data);
    }

    /// <summary>
    /// Turns the clicked link's data into an index, resolves the argument string through
    /// s_eventArgs and passes it to ChatExtend. Data that does not parse becomes index -1.
    /// </summary>
    public void OnClike(string data)
    {
        int index = -1;
        if(!int.TryParse(data,out index))
        {
            index = -1;
        }

        string wenzi =  s_eventArgs.getArgs(index);
        Debuger.Log("点击链接", wenzi);

        ChatExtend.GetInstance().OnClikeText(wenzi);
        
    }


    /// <summary>
    /// Builds emoji pages by cloning the child named "1" as a page template. Each page has 30 image
    /// cells (children 0 to 29), filled in config order. For example, 35 emoji fill page one
    /// completely, then cells 0 to 4 of page two, and cells 5 to 29 of page two are hidden. Emoji
    /// sprite names must be unique, because Dictionary.Add throws on a repeated key.
    /// </summary>
    void initEmoji(GameObject list, GameObject pager)
    {
        m_emojiContent = list.transform.Find("content").gameObject;

        GameObject prefab_temp = m_emojiContent.transform.Find("1").gameObject;          //拿到模板
        prefab_temp.gameObject.SetActive(false);

        //读取列表
        List<t_biaoqingBean> biaoQing = ConfigBean.getAllBean<t_biaoqingBean>();

        //cells数量
        int cells = 0;

        //Grid实例化对象
        GameObject nodeItems = null;
        ZUIImage imgTest;

        // cells is the next child index on the current page; it returns to 0 after cell 29, so the
        // next emoji opens a new page.
        for (int i = 0; i < biaoQing.Count; i++)
        {
            // Starting a page: instantiate the template, parent it without keeping world position,
            // reset its scale, and fill child 0.
            if (cells == 0)
            {
                nodeItems = Instantiate(prefab_temp.gameObject);
                nodeItems.gameObject.SetActive(true);
                nodeItems.transform.SetParent(m_emojiContent.transform, false);
                nodeItems.transform.localScale = new Vector3(1f, 1f, 1f);
                imgTest = nodeItems.transform.GetChild(cells).GetComponent<ZUIImage>();
                LuaUITools.SetImageSprite(imgTest, biaoQing[i].t_emoji, biaoQing[i].t_texture, false, false, false);
                imgTest.color = new Color(imgTest.color.r, imgTest.color.g, imgTest.color.b, 1f);
                UIExtension.OverWriteEventListener(imgTest.gameObject, ZUIEventType.Click, _OnClickEmoji);
                m_biaoQingDic.Add(biaoQing[i].t_emoji, biaoQing[i].t_name);
                cells++;
            }
            else
            {
                imgTest = nodeItems.transform.GetChild(cells).GetComponent<ZUIImage>();
                LuaUITools.SetImageSprite(imgTest, biaoQing[i].t_emoji, biaoQing[i].t_texture, false, false, false);
                imgTest.color = new Color(imgTest.color.r, imgTest.color.g, imgTest.color.b, 1f);
                UIExtension.OverWriteEventListener(imgTest.gameObject, ZUIEventType.Click, _OnClickEmoji);
                m_biaoQingDic.Add(biaoQing[i].t_emoji, biaoQing[i].t_name);

                // Last emoji, and not the first on its page: the rest of the page is hidden and
                // the grid is centred at the top.
                if (biaoQing.Count == i + 1)
                {
                    cells++;
                    nodeItems.transform.GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperCenter;
                    for (; cells <= 29; cells++)
                    {
                        nodeItems.transform.GetChild(cells).gameObject.SetActive(false);
                    }
                    break;
                }
                else
                {
                    // Below 29 the page still has room. At 29 the page is full and cells goes back
                    // to 0.
                    if (cells < 29)
                    {

                        cells++;
                    }
                    else
                    {
                        cells = 0;
                    }
                }

            }
        }

        //试试高度
        m_emojiPageCount = m_emojiContent.transform.childCount - 1;    // -1是因为有一个是模板.

        // The content height is one page height times the page count, so the scroll page component
        // can snap to each page.
        m_emojiPageHeight = m_emojiContent.GetComponent<GridLayoutGroup>().cellSize.y;

        RectTransform GridRectTransform = m_emojiContent.GetComponent<RectTransform>();

        GridRectTransform.sizeDelta = new Vector2(GridRectTransform.sizeDelta.x, m_emojiPageHeight * m_emojiPageCount);


        //默认，主页绘制开始
        GameObject node_page = pager.transform.Find("1").gameObject;    // Page模板.
        node_page.gameObject.SetActive(false);

        // One marker is built per page from the pager's "1" template. The list is cleared first so
        // the markers match the pages just built.
        m_pageNodeList.Clear();

        for (int i = 0; i < m_emojiPageCount; ++i)
        {
            GameObject nodeItem = Instantiate(node_page);
            nodeItem.transform.SetParent(pager.transform);
            nodeItem.transform.localScale = new Vector3(1f, 1f, 1f);
            nodeItem.gameObject.SetActive(true);
            m_pageNodeList.Add(nodeItem.transform.Find("selected").gameObject);
        }

        // The view starts at the first page: normalized position 1 is the top for a vertical
        // scroll rect.
        list.GetComponent<ZUIScrollRect>().verticalNormalizedPosition = 1;
        list.GetComponent<ZUIScrollPage>().OnPageChanged = RefreshEmojiPage;
        // Marks page 0 as selected. This indexes m_pageNodeList, so it requires at least one emoji
        // page.
        m_pageNodeList[0].gameObject.SetActive(true);
        //结束
    }

    /// <summary>
    /// Click adapter that closes the accelerator panel.
    /// </summary>
    void _CloseEmoji(GameObject arg1, PointerEventData arg2)
    {
        _CloseAcceleratorPanel();
    }

    void _CloseAcceleratorPanel()
    {
        m_acceleratorPanel.SetActive(false);
    }

    /// <summary>
    /// Page change callback: shows the selected marker only for the current page index.
    /// </summary>
    public void RefreshEmojiPage(int page)
    {
        for (int i = 0; i < m_pageNodeList.Count; ++i)
        {
            m_pageNodeList[i].gameObject.SetActive(i == page);
        }
    }

    /// <summary>
    /// Loads the pet grid from the Lua function GetPetList. Entries that are not Lua tables are
    /// skipped. Each remaining table must hold every key read here, and m_Pinzhi must be a number,
    /// since Lua numbers arrive as double.
    /// </summary>
    void _OnOpenAcceleratorPetPanel()
    {
        var list_l = Tower.LuaBrigde.GetInstance().CallLua<LuaInterface.LuaTable>("GetPetList");

        var list = list_l.ToArray();

        List<ChatWndDynamicGridLayout.CellType> list_cc = new List<ChatWndDynamicGridLayout.CellType>();

        for (int i = 0; i != list.Length; ++i)
        {

            LuaInterface.LuaTable temp_table = list[i] as LuaInterface.LuaTable;

            if (temp_table == null)
            {
                continue;
            }
            var temp_obj = new ChatWndDynamicGridLayout.CellType();

            temp_obj.id = temp_table["m_Uuid"].ToString();
            temp_obj.name = temp_table["name"].ToString();
            // The color is stored once as "#"+hex and also baked into a color tag around the name.
            // For example, color "ff0000" gives "<color=#ff0000>name</color>".
            temp_obj.color = "#" + temp_table["color"].ToString();
            temp_obj.colorName = "<color=#" + temp_table["color"].ToString() + ">" + temp_obj.name + "</color>";
            temp_obj.icon = temp_table["m_Icon"].ToString();
            temp_obj.iconset = temp_table["m_IconSet"].ToString();
            temp_obj.frame = temp_table["m_Frame"].ToString();
            temp_obj.frameset = temp_table["m_FrameSet"].ToString();
            temp_obj.quality = (int)((double)temp_table["m_Pinzhi"]);

            list_cc.Add(temp_obj);

        }
        // The Lua table is disposed once its contents have been copied into list_cc.
        list_l.Dispose();
        m_acceleratorPetList.refreshData(list_cc);
    }

    /// <summary>
    /// After a 0.2 second delay, sets the props sub-table to -1 and then 0. The index really
    /// changes, so _OnPropsTable(0) reloads all props each time the props tab is selected.
    /// </summary>
    void _OnOpenAcceleratorPropsPanel()
    {
        CTimerManager.GetInstance().AddDelay(0.2f, this, (IParam pa) =>
        {
            m_propsTable.SetCurrentIndex(-1);
            m_propsTable.SetCurrentIndex(0);
        });
    }

    /// <summary>
    /// Adds a position token, inserts it with insertMyPosition, and sends the message at once, then
    /// closes the accelerator panel. If add returns "-1" the token would break the character limit,
    /// so a limit tip is shown and nothing changes.
    /// </summary>
    void _OnClickAcceleratorMyPosition()
    {
        var temp_str = m_replaceTemplates.add(ChatWndReplaceTemplates.Type.Position, m_characterLimit, m_intchat.text.Length,
            null, null, null, null, null, null);

        if (temp_str.Equals("-1"))
        {
            ChatExtend.GetInstance().LilimitTips();
            return;
        }

        // Tokens are inserted with a leading space to separate them from the text before them.
        temp_str = string.Format(" {0}", temp_str);

        m_intchat.text = m_replaceTemplates.insertMyPosition(m_intchat.text, temp_str);
        _OnTextSend();
        m_acceleratorPanel.SetActive(false);
    }

    /// <summary>
    /// Adds a pet token to the input. The pet's quality picks a global config row: quality 1 reads
    /// row 16381 and quality 3 reads row 16383. That row's string param goes into the token.
    /// </summary>
    void _OnClickAcceleratorPetCell(ChatWndDynamicGridLayout.CellType cell)
    {
        var tempcell = cell;
        int showQuality = 16381 + tempcell.quality - 1;
        var bean = ConfigBean.getBean<Data.Beans.t_globalBean, int>(showQuality);
        string val = bean.t_string_param;

        // The current input length is passed so that add can refuse a token that would push the
        // text past m_characterLimit.
        var tempstr = m_replaceTemplates.add(ChatWndReplaceTemplates.Type.Pet, m_characterLimit, m_intchat.text.Length,
            tempcell.id, tempcell.name, tempcell.color, tempcell.type, tempcell.data, val);

        if (tempstr.Equals("-1"))
        {
            ChatExtend.GetInstance().LilimitTips();
            return;
        }

        tempstr = string.Format(" {0}", tempstr);
        InsertString(tempstr, true);
    }


    /// <summary>
    /// Adds a prop token with the cell's id, name, color, type and data, then appends it after a
    /// space. A "-1" result means the limit was hit.
    /// </summary>
    void _OnClickAcceleratorPropCell(ChatWndDynamicGridLayout.CellType cell)
    {
        var tempcell = cell;

        var tempstr = m_replaceTemplates.add(ChatWndReplaceTemplates.Type.Prop, m_characterLimit, m_intchat.text.Length,
            tempcell.id, tempcell.name, tempcell.color, tempcell.type, tempcell.data, null);

        if (tempstr.Equals("-1"))
        {
            ChatExtend.GetInstance().LilimitTips();
            return;
        }

        tempstr = string.Format(" {0}", tempstr);




        InsertString(tempstr, true);
    }




    /// <summary>
    /// Appends str to the input field, or replaces the whole text when isAppend is false. The
    /// field's characterLimit may still trim the result.
    /// </summary>
    public void InsertString(string str, bool isAppend = true)
    {
        if (isAppend == true)
        {
            m_intchat.text += str;
        }
        else  // 不管是谁传入的这个值是false,都强制性的替换整段文本.
        {
            m_intchat.text = str;
        }

    }


    /// <summary>
    /// Image setter passed to rich text and the animation. The setter receives image then sprite
    /// then atlas, and SetImageSprite takes atlas before sprite, hence the swapped arguments.
    /// </summary>
    void _OnSetImage(ZUIImage arg1, string arg2, string arg3)
    {
        LuaUITools.SetImageSprite(arg1, arg3, arg2, false, false, false);
    }




    /// <summary>
    /// Closes the menu and asks Lua to open the gift window for the selected contact's id and name.
    /// </summary>
    void _OnSendGift()
    {
        m_imgdropDown.SetActive(false);
        LuaBrigde.GetInstance().OpenGivingWnd(m_selectedRoleId, m_selectedRoleName);
    }


    /// <summary>
    /// Sends a friend request from the blacklist or enemy menu and closes that menu.
    /// </summary>
    void _OnBlacklistAddFriend()
    {
        FriendsService.GetInstance().ReqApplyAddFriend(m_selectedRoleId);
        m_imgotherDropDown.SetActive(false);
    }
    /// <summary>
    /// Hides the node that was clicked, which is the dropdown background itself.
    /// </summary>
    void _OnCloseMenu(GameObject go, PointerEventData arg2)
    {
        go.SetActive(false);
    }
    /// <summary>
    /// Hides the second dropdown menu when clicked.
    /// </summary>
    void _OnTherCloseMenu(GameObject arg1, PointerEventData arg2)
    {
        m_imgotherDropDown.SetActive(false);
    }

    /// <summary>
    /// A recent contact is removed from the recent list, and any other type is removed as a friend.
    /// </summary>
    void _OnDelete()
    {
        if (m_selectedType == (int)ERelationType.RecentContacts)
        {
            FriendsService.GetInstance().ReqRemoveStranger(m_selectedRoleId);
        }
        else
        {
            FriendsService.GetInstance().ReqRemoveFriend(m_selectedRoleId, true);
        }
        m_imgdropDown.SetActive(false);
    }

    /// <summary>
    /// Sends a team invite to the selected contact and closes the menu.
    /// </summary>
    void _OnTeamInvite()
    {
        ChatService.GetInstance().ReqInviteTeam(m_selectedRoleId);
        m_imgdropDown.SetActive(false);
    }

    /// <summary>
    /// Adds the selected contact as an enemy through Lua and closes the menu.
    /// </summary>
    void _OnAddEnemy()
    {
        LuaBrigde.GetInstance().ReqAddEnemy(m_selectedRoleId);
        m_imgdropDown.SetActive(false);
    }

    /// <summary>
    /// Adds the selected contact to the blacklist and closes the menu.
    /// </summary>
    void _OnBlackList()
    {
        FriendsService.GetInstance().ReqAddBlacklist(m_selectedRoleId, true);
        m_imgdropDown.SetActive(false);
    }

    /// <summary>
    /// "Move out" removes the contact from the blacklist or the enemy list, by the stored type. Any
    /// other type only closes the menu.
    /// </summary>
    void _OnRemove()
    {
        if (m_selectedType == (int)ERelationType.blacklist)
        {
            FriendsService.GetInstance().ReqRemoveBlacklist(m_selectedRoleId);
        }
        else if (m_selectedType == (int)ERelationType.enemy)
        {
            FriendsService.GetInstance().ReqRemoveEnemy(m_selectedRoleId);
        }
        m_imgotherDropDown.SetActive(false);
    }

    /// <summary>
    /// Sends a friend request to the selected contact and closes the menu.
    /// </summary>
    void _OnAddFriend()
    {
        FriendsService.GetInstance().ReqApplyAddFriend(m_selectedRoleId);
        m_imgdropDown.SetActive(false);
    }

    /// <summary>
    /// Closes the menu and opens the selected contact's profile through Lua, with 0 as the second
    /// argument.
    /// </summary>
    void _OnSeeOther()
    {
        m_imgdropDown.SetActive(false);
        LuaBrigde.GetInstance().LookOtherPlayer(m_selectedRoleId, 0);
    }

    /// <summary>
    /// Updates the recording label once per whole second and ends the recording past mLengthSec.
    /// For example, at 10.02 s the whole second becomes 10, which is more than the 9 shown, so the
    /// label reads "10s〃". Since 10.02 &gt; 10, _OnVoiceUp then runs.
    /// </summary>
    void Update()
    {
        if (mFlag)
        {
            mCostTime += Time.deltaTime;
            // The length check is inside the whole-second branch, so it runs only on a frame where
            // the counted second increases.
            if ((int)mCostTime > mDisplayTime)
            {
                mDisplayTime = (int)mCostTime;
                m_texyuyin.text = string.Format("{0}s〃", (int)mCostTime);
                if (mCostTime > mLengthSec)
                {
                    _OnVoiceUp(null, null);
                }
            }
        }
    }

    /// <summary>
    /// Fills the intimacy list with one IntimacyItem per intimacy config row, cloned from the
    /// ShuXing node.
    /// </summary>
    private void InitIntimacy()
    {
        List<t_qinmiBean> list = ConfigBean.getAllBean<t_qinmiBean>();

        m_list.Reset();

        for (int i = 0; i < list.Count; ++i)
        {
            m_list.AddCell<IntimacyItem>(m_ShuXing, list[i], this);
        }
        m_list.Reposition();
    }

    ChatAuxiliaryAttributes m_chatAuxiliaryAttributes;
    /// <summary>
    /// Returns the layout offsets component found in Init; it is null if that component is missing
    /// or Init has not run.
    /// </summary>
    public ChatAuxiliaryAttributes GetChatAuxiliaryAttributes()
    {
        return m_chatAuxiliaryAttributes;
    }
    /// <summary>
    /// Prepares the window for window id id and optional contact roleId. It resets group flags and
    /// selection, loads the job and bubble icon maps, registers listeners and builds the list. When
    /// roleId is given, its group is expanded and the chat to it opens on the next selection
    /// through m_openRoleId.
    /// </summary>
    public void Init(int id, CanvasScaler _canvasScaler, string roleId)
    {


        // When a ChatAuxiliaryAttributes component is present, its offsets replace the inspector
        // values for message cell heights.
        m_chatAuxiliaryAttributes = GetComponent<ChatAuxiliaryAttributes>();
        if (m_chatAuxiliaryAttributes != null)
        {
            m_textOffset = m_chatAuxiliaryAttributes.m_textOffset;
            m_voiceOffset = m_chatAuxiliaryAttributes.m_voiceOffset;
        }
        // A repeated Init starts from a clean state: no checked cell, all groups collapsed and no
        // chat target.
        m_checkBoxGroup.UncheckAll();
        m_id = id;

        m_isFriendOpen = false;
        m_isStranger = false;
        m_isBlackListOpen = false;
        m_isEnemy = false;

        m_friendRoleId = string.Empty;
        // Remembered until SetSelectID auto-opens this contact's chat, after which it is cleared.
        m_openRoleId = roleId;

        canvasScaler = _canvasScaler;

        InitIntimacy();

        // Job id to avatar sprite; a repeated id keeps the last row. The atlas name comes from row
        // 0, so the table must have at least one row.
        var _jobList = ConfigBean.getAllBean<t_jobBean>();
        if (_jobList != null)
        {
            for (int i = 0; i < _jobList.Count; i++)
            {
                if (m_ProfessionalIcon.ContainsKey(_jobList[i].t_id))
                {
                    m_ProfessionalIcon[_jobList[i].t_id] = _jobList[i].t_avatar;
                }
                else
                {
                    m_ProfessionalIcon.Add(_jobList[i].t_id, _jobList[i].t_avatar);
                }
            }

            m_atlasName = _jobList[0].t_atlas_name;
        }

        // Same pattern for chat bubbles: one name per id, with the atlas taken from the first row.
        var _bubbleList = ConfigBean.getAllBean<t_chat_bubbleBean>();
        if (_bubbleList != null)
        {
            for (int i = 0; i < _bubbleList.Count; i++)
            {
                if (m_BubbleIcon.ContainsKey(_bubbleList[i].t_id))
                {
                    m_BubbleIcon[_bubbleList[i].t_id] = _bubbleList[i].t_bubble_name;
                }
                else
                {
                    m_BubbleIcon.Add(_bubbleList[i].t_id, _bubbleList[i].t_bubble_name);
                }
            }

            m_chatBubbleAtlasName = _bubbleList[0].t_bubble_tuji;
        }

        // Every friend list change event rebuilds the whole list. UpdateChat goes to
        // UpdateChatMsg. _CloseWnd removes these listeners by owner.
        Global.g_eventDispatcher.AddEventListener(EEventID.AddFriend, InitFriendList, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.RemoveFriend, InitFriendList, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.UpdateFriendData, InitFriendList, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.UpdateChat, UpdateChatMsg, this);

        // The character limit comes from the global config's int param for id 10105 and is applied
        // to the input field.
        t_globalBean _bean = ConfigBean.getBean<t_globalBean, int>(10105);
        m_characterLimit = _bean.t_int_param;
        m_intchat.characterLimit = m_characterLimit;

        Global.g_eventDispatcher.AddEventListener(EEventID.CloseWnd, _CloseWnd, this);
        // Without a contact, the recent contacts group is expanded and nothing is selected.
        if (string.IsNullOrEmpty(roleId))
        {




            m_isStranger = true;
            InitFriendList(null);

            // Writes the first recent contact's id into the roleId parameter. m_openRoleId was
            // already set before this point.
            if (FriendsService.GetInstance().GetRecentContact().Count > 0)
            {
                roleId = FriendsService.GetInstance().GetRecentContact()[0].m_friendData.roleId;
            }

            SetSelectID(-1);
        }
        else
        {
            // With a contact: it counts as a recent contact first, then as a friend. In either
            // case its group is expanded and it becomes the send target. An unknown id leaves all
            // groups closed and no target.
            FriendChatData _stranger = FriendsService.GetInstance().IsRecentContact(roleId);
            if (_stranger != null)
            {
                m_isStranger = true;
                m_friendRoleId = roleId;
            }
            else
            {
                FriendChatData _friend = FriendsService.GetInstance().FindRoleId(roleId);
                if (_friend != null)
                {
                    m_isFriendOpen = true;
                    m_friendRoleId = roleId;
                }
            }

            InitFriendList(null);

            // Selection starts empty even when a contact was given; the chat opens when a list
            // cell calls SetSelectID.
            m_curSelect = -1;
            SetSelectID(-1);
        }

        Global.g_eventDispatcher.AddEventListener(EEventID.FriendPrompt, _OnFriendPrompt, this);
    }

    /// <summary>
    /// Handler for FriendPrompt events; it does nothing.
    /// </summary>
    private void _OnFriendPrompt(IParam obj)
    {
    }

    /// <summary>
    /// Chat data of the last contact passed to SetSelectID. _SendInfo opens the chat for it, and
    /// SetSelectID keeps the old value when called with null.
    /// </summary>
    FriendChatData curFriendChatData = null;

    /// <summary>
    /// Responds to UpdateChat events. A message from another contact rebuilds the list, so that
    /// contact's cell is updated. A message in the open chat marks it read and redraws the whole
    /// conversation. In both cases the view then scrolls to the last message.
    /// </summary>
    private void UpdateChatMsg(IParam obj)
    {
        FriendChatData chat = (FriendChatData)obj;
        if (chat != null)
        {
            if (chat.m_friendData.roleId != m_friendRoleId)
            {
                InitFriendList(null);
            }

            if (chat.m_friendData.roleId == m_friendRoleId)
            {
                m_friendRoleId = chat.m_friendData.roleId;
                FriendsService.GetInstance().SetPlayerIsReading(m_friendRoleId, false);
                // The conversation is rebuilt from scratch and not appended, so the panel always
                // shows the stored list as it is.
                m_contentList.Reset();
                PlayerChatData chatData = FriendsService.GetInstance().GetPlayerChatData(m_friendRoleId);
                currentList = chatData != null ? chatData.m_chatList : new List<CChatParam>();
                for (int i = 0; i < currentList.Count; i++)
                {
                    _AddItemShow(currentList[i]);
                }
                m_contentList.Reposition();
            }

            // This scroll also runs for messages from other contacts and moves the open chat to
            // its last cell.
            if (m_contentList.GetCellLength() > 0)
            {
                m_contentList.GotoIndex(m_contentList.GetCellLength() - 1);
            }
        }
    }

    /// <summary>
    /// True only while InitFriendList is running.
    /// </summary>
    bool isInitList = false;
    /// <summary>
    /// Rebuilds the whole list in a fixed order: recent contacts, friends, enemies, blacklist. Each
    /// group has a header cell with an "online/total" count, followed by its members only when the
    /// group is expanded. For example, 3 online and 5 offline friends give "3/8".
    /// </summary>
    private void InitFriendList(IParam obj)
    {
        isInitList = true;

        m_friendList.Reset();

        //最近联系人
        int onlineNum = FriendsService.GetInstance().GetContactOnlineNum();
        int totalNum = FriendsService.GetInstance().GetRecentContact().Count;
        string online = string.Format("{0}/{1}", onlineNum, totalNum);

        m_friendList.AddCell<FriendListItem>(m_btn1, m_stranger, online, m_isStranger, (int)ERelationType.RecentContacts, this);
        if (m_isStranger)
        {
            // Members are added from the last index to the first, so each service list appears
            // reversed.
            for (int i = FriendsService.GetInstance().GetRecentContact().Count - 1; i >= 0; i--)
            {
                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetRecentContact()[i], (int)ERelationType.RecentContacts, this);
            }
        }

        //好友
        online = string.Format("{0}/{1}", FriendsService.GetInstance().GetOnlineList().Count, FriendsService.GetInstance().GetOnlineList().Count + FriendsService.GetInstance().GetOfflineList().Count);
        // Friends come online first, then offline, both reversed, under a header that counts
        // online over online plus offline.
        m_friendList.AddCell<FriendListItem>(m_btn1, m_friendName, online, m_isFriendOpen, (int)ERelationType.Friend, this);
        if (m_isFriendOpen)
        {
            for (int i = FriendsService.GetInstance().GetOnlineList().Count - 1; i >= 0; i--)
            {
                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetOnlineList()[i], (int)ERelationType.Friend, this);
            }
            for (int i = FriendsService.GetInstance().GetOfflineList().Count - 1; i >= 0; i--)
            {
                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetOfflineList()[i], (int)ERelationType.Friend, this);
            }
        }

        //仇人
        onlineNum = FriendsService.GetInstance().GetEnemyOnlineNum();
        totalNum = FriendsService.GetInstance().GetEnemyList().Count;
        online = string.Format("{0}/{1}", onlineNum, totalNum);
        // The enemy header counts online enemies over the whole enemy list.
        m_friendList.AddCell<FriendListItem>(m_btn1, m_enemy, online, m_isEnemy, (int)ERelationType.enemy, this);
        if (m_isEnemy)
        {
            for (int i = FriendsService.GetInstance().GetEnemyList().Count - 1; i >= 0; i--)
            {
                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetEnemyList()[i], (int)ERelationType.enemy, this);
            }

        }


        //黑名单
        onlineNum = FriendsService.GetInstance().GetOnlineBlackList().Count;
        // The blacklist total is online plus offline entries; the online blacklist is listed
        // before the offline one.
        totalNum = onlineNum + FriendsService.GetInstance().GetOfflineBlackList().Count;
        online = string.Format("{0}/{1}", FriendsService.GetInstance().GetOnlineBlackList().Count, totalNum);
        m_friendList.AddCell<FriendListItem>(m_btn1, m_blacklist, online, m_isBlackListOpen, (int)ERelationType.blacklist, this);
        if (m_isBlackListOpen)
        {
            for (int i = FriendsService.GetInstance().GetOnlineBlackList().Count - 1; i >= 0; i--)
            {
                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetOnlineBlackList()[i], (int)ERelationType.blacklist, this);
            }
            for (int i = FriendsService.GetInstance().GetOfflineBlackList().Count - 1; i >= 0; i--)
            {
                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetOfflineBlackList()[i], (int)ERelationType.blacklist, this);
            }
        }

        // Lays out the rebuilt list; Reposition is called two times in a row.
        m_friendList.Reposition();
        m_friendList.Reposition();
        isInitList = false;
    }

    /// <summary>
    /// Turns a clicked emoji into a token. The sprite name is the key and its config name is the
    /// text. An unknown sprite leaves the name null.
    /// </summary>
    void _OnClickEmoji(GameObject arg1, PointerEventData arg2)
    {

        ZUIImage tmpchat = arg1.GetComponent<ZUIImage>();
        string wenzi;
        m_biaoQingDic.TryGetValue(tmpchat.sprite.name, out wenzi);

        // Unlike pet and prop tokens, an emoji token is appended with no leading space.
        var tempstr = m_replaceTemplates.add(ChatWndReplaceTemplates.Type.Emoji, m_characterLimit, m_intchat.text.Length, tmpchat.sprite.name, wenzi, null, null, null, null);

        if (tempstr.Equals("-1"))
        {
            ChatExtend.GetInstance().LilimitTips();
            return;
        }

        InsertString(tempstr, true);
    }


    /// <summary>
    /// Appends temp to the input and records the str and temp pair. When the combined length would
    /// pass m_characterLimit, it returns with no tip and no change.
    /// </summary>
    public void CreateRichText(string str, string temp)
    {
        if (temp.Length + m_intchat.text.Length > m_characterLimit)
        {

            return;
        }
        ChatData chatData = new ChatData();
        chatData.m_oldStr = str;
        chatData.m_newStr = temp;
        m_templist.Add(chatData);
        m_intchat.text = string.Format("{0}{1}", m_intchat.text, temp);
    }








    /// <summary>
    /// Sends the input as a private text message to m_friendRoleId. Empty input or no chosen
    /// contact shows a config tip and stops. The text is word-filtered first, then its tokens are
    /// expanded.
    /// </summary>
    void _OnTextSend()
    {

        if (string.IsNullOrEmpty(m_intchat.text))
        {
            LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean, int>(114019).t_content);
            return;
        }

        if (string.IsNullOrEmpty(m_friendRoleId))
        {
            LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean, int>(121043).t_content);
            return;
        }

        var tempstr = m_intchat.text;
        //先过滤聊天字符
        tempstr = ChatTools.ConvertToFilterWords(tempstr);

        // doReplace runs after filtering, so rich text added by the tokens is not passed through
        // the word filter.
        tempstr = m_replaceTemplates.doReplace(tempstr);

        bool _send = true;

        // Message type 1 is text, while _OnVoiceUp sends type 2 with bytes. A false result keeps
        // the input and tokens so the user can retry.
        _send = ChatService.GetInstance().ReqSendData((int)(EChannelType.PrivateChat), 1, tempstr, null, m_friendRoleId, string.Empty);


        if (!_send)
        {
            return;
        }

        // The raw input and the expanded text are both passed on, so a history row shows the short
        // form and can restore the editable text.
        ChatService.GetInstance().AddChatRecord(m_intchat.text, tempstr);
        CacheHistoryText(tempstr, m_intchat.text);


        m_intchat.text = string.Empty;

        // Tokens are cleared only after CacheHistoryText has cloned them into the history entry;
        // clearing first would save empty tokens.
        m_replaceTemplates.clear();
    }

    /// <summary>
    /// Opens the add friend window only at or above the required level. The level defaults to 150,
    /// the global config's id 19010 can replace it, and it is inserted into the tip shown when the
    /// player is below it.
    /// </summary>
    void _OnOpenAddFriend()
    {
        int level = 150;
        t_globalBean _bean = ConfigBean.getBean<t_globalBean, int>(19010);
        if (_bean != null)
        {
            level = _bean.t_int_param;
        }
        if (CRole.GetInstance().GetLevel() < level)
        {
            string content = "等级不足,{0}级才可以主动添加好友";
            t_languageBean tmpbean = ConfigBean.getBean<t_languageBean, int>(102346);
            if (tmpbean != null)
            {
                content = tmpbean.t_content;
            }
            LuaBrigde.GetInstance().ShowTip(1, string.Format(content, level));
        }
        else
        {
            LuaBrigde.GetInstance().OpenWindow("Friends/AddFriendRootWnd", "wnd_haoyou_addbg");
        }
    }

    /// <summary>
    /// Ends a recording and sends it. It stops when there is no target, no recording, or speaking
    /// is not allowed. Recordings of 1.5 s or less show a tip instead. Once the clip is cut to the
    /// timed length and turned into bytes, it is sent as message type 2.
    /// </summary>
    void _OnVoiceUp(GameObject arg1, PointerEventData arg2)
    {
        if (string.IsNullOrEmpty(m_friendRoleId))
        {
            return;
        }
        //释放声音播放权
        CAudioManager.GetInstance()._SetVolume(-1.0f);
        // Volume is restored before this check, so even a release with no recording restores it.
        if (!mFlag)
        {
            return;
        }
        mFlag = false;
        // Hides the recording indicator, which is the animation's parent node.
        m_anyuyin.transform.parent.gameObject.SetActive(false);


        if (!ChatExtend.GetInstance().GetIsSpeak())
        {
            return;
        }


        if (mCostTime <= 1.5f)
        {
            string content = "语音时间过短，发送语音消息失败";
            t_languageBean tmpbean = ConfigBean.getBean<t_languageBean, int>(116248);
            if (tmpbean != null)
            {
                content = tmpbean.t_content;
            }
            LuaBrigde.GetInstance().ShowTip(1, content);
            return;
        }

        // Stops the microphone by ChatExtend's device name, the same name used to start it.
        Microphone.End(ChatExtend.GetInstance().GetDeviceName());

        // Releasing more than 50 pixels above the press point discards the recording. For example,
        // a press at y=200 and a release at y=260 is 60 pixels up, so nothing is sent.
        if (Input.mousePosition.y - m_voiceClickPos.y > 50)
        {
            return;
        }

        // The count can run past the clip length, since Update checks once per second; the trim
        // length is capped at the clip length.
        if (mCostTime > mAudioClip.length)
        {
            mCostTime = mAudioClip.length;
        }

        // A null sample array or an empty byte array ends the method without sending.
        float[] samples = AudioClipConverter.Trim(mAudioClip, mCostTime);
        if (samples == null)
        {
            return;
        }

        byte[] _bytes = AudioClipConverter.AudioClipToBytes(samples);

        if (_bytes == null || _bytes.Length == 0)
        {
            return;
        }

        ChatService.GetInstance().ReqSendData((int)(EChannelType.PrivateChat), 2, string.Empty, _bytes, m_friendRoleId, string.Empty);
    }

    /// <summary>
    /// Starts a voice recording for the current contact. It refuses, with a config tip, when no
    /// contact is chosen or speaking is not allowed.
    /// </summary>
    void _OnVoiceDown(GameObject arg1, PointerEventData arg2)
    {
        if (string.IsNullOrEmpty(m_friendRoleId))
        {
            LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean, int>(121043).t_content);
            return;
        }



        if (!ChatExtend.GetInstance().GetIsSpeak())
        {
            string content = "无法发送语音，请确认是否已连接设备或拥有权限";
            t_languageBean tmpbean = ConfigBean.getBean<t_languageBean, int>(114044);
            if (tmpbean != null)
            {
                content = tmpbean.t_content;
            }
            LuaBrigde.GetInstance().ShowTip(1, content);
            Debug.Log("无法发送语音，请确认是否已连接设备或拥有权限 chatWnd");
            return;
        }


        // The press position is stored for the swipe-up cancel check in _OnVoiceUp.
        m_voiceClickPos = Input.mousePosition;

        // A voice message that is playing is stopped so it does not play while recording.
        if (GetChatVoice() != null)
        {
            GetChatVoice().SotpPlay(false);
        }
        // Game volume goes to 0 while recording; _OnVoiceUp restores it with -1.
        CAudioManager.GetInstance()._SetVolume(0);
        m_texyuyin.text = string.Format("{0}s〃", 0);
        m_anyuyin.transform.parent.gameObject.SetActive(true);

        mCostTime = 0;
        mFlag = true;
        mDisplayTime = 0;
        // The returned clip is kept for trimming when the button is released.
        mAudioClip = Microphone.Start(ChatExtend.GetInstance().GetDeviceName(), mLoop, mLengthSec, mFrequency);
    }

    /// <summary>
    /// Shows the accelerator content node and the accelerator panel.
    /// </summary>
    void _OnBiaoQing()
    {
        GameObject acceleratorsPanel = transform.Find("WindowContent/imgtips/chatAccelerators/imgBg/content").gameObject;
        acceleratorsPanel.SetActive(true);
        m_emoji.SetActive(true);
    }


    /// <summary>
    /// Contact id passed to Init, used once by SetSelectID to open its chat and then cleared.
    /// </summary>
    string m_openRoleId = string.Empty;
    /// <summary>
    /// Expands or collapses one group and collapses the other three, then rebuilds the list. An
    /// unknown type only logs and still rebuilds the list with the flags unchanged.
    /// </summary>
    public void SetOpenState(bool isOpen, int tpye)
    {
        switch ((ERelationType)tpye)
        {
            case ERelationType.Friend:
                {
                    m_isFriendOpen = isOpen;
                    m_isStranger = false;
                    m_isBlackListOpen = false;
                    m_isEnemy = false;
                }
                break;
            case ERelationType.RecentContacts:
                {
                    m_isStranger = isOpen;
                    m_isFriendOpen = false;
                    m_isBlackListOpen = false;
                    m_isEnemy = false;
                }
                break;
            case ERelationType.blacklist:
                {
                    m_isBlackListOpen = isOpen;
                    m_isFriendOpen = false;
                    m_isStranger = false;
                    m_isEnemy = false;
                }
                break;
            case ERelationType.enemy:
                {
                    m_isEnemy = isOpen;
                    m_isFriendOpen = false;
                    m_isStranger = false;
                    m_isBlackListOpen = false;
                }
                break;

            default:
                Debug.Log("错误类型");
                break;
        }

        InitFriendList(null);
    }

    public bool GetFriendOpenState()
    {
        return m_isFriendOpen;
    }
    public bool GetStrangerState()
    {
        return m_isStranger;
    }

    /// <summary>
    /// Redraws the recent contact cells; RefreshFriendList redraws friend cells first, then those.
    /// </summary>
    private void RefreshStrangerList()
    {
        RefreshStranger();
    }
    private void RefreshFriendList()
    {
        RefreshFriend();
        RefreshStranger();
    }

    /// <summary>
    /// Records the selection and updates the chat header. Any id except -1 needs non-null data,
    /// because the contact's name is read from it. On the first selection after Init with a
    /// contact, it also opens that contact's chat: it marks it read, loads its history, scrolls to
    /// the end and shows the panel.
    /// </summary>
    public void SetSelectID(int id, FriendChatData data = null)
    {
        m_curSelect = id;
        m_contentList.Reset();
        // Selected: the header is the format string of language id 121010 with the contact's name.
        // Not selected: language id 121022.
        if (m_curSelect != -1)
        {
            m_contenName.text = string.Format(ConfigBean.getBean<t_languageBean, int>(121010).t_content, data.m_friendData.roleName);
        }
        else
        {
            m_contenName.text = ConfigBean.getBean<t_languageBean, int>(121022).t_content;
        }

        // Null data leaves the last chat data in place so _SendInfo still has a contact.
        if (data != null)
        {
            curFriendChatData = data;
        }

        // The open-chat step reads m_openRoleId, not data. Clearing it at the end makes the step
        // run only once.
        if (m_curSelect != -1 && !string.IsNullOrEmpty(m_openRoleId))
        {
            FriendsService.GetInstance().SetPlayerIsReading(m_openRoleId,false);

            m_friendList.RefreshView(m_curSelect);

            m_contentList.Reset();

            PlayerChatData chatData = FriendsService.GetInstance().GetPlayerChatData(m_openRoleId);
            currentList = chatData != null ? chatData.m_chatList : new List<CChatParam>();
            for (int i = 0; i < currentList.Count; i++)
            {
                _AddItemShow(currentList[i]);
            }
            m_contentList.Reposition();
            if (m_contentList.GetCellLength() > 0)
            {
                m_contentList.GotoIndex(m_contentList.GetCellLength() - 1);
            }
            m_sendInfoWnd.gameObject.SetActive(true);

            m_imgdropDown.SetActive(false);

            m_openRoleId = string.Empty;
        }
    }

    /// <summary>
    /// Stores the contact the menu acts on and shows a menu at the mouse. Type 0 shows the menu
    /// with delete, type 1 shows it with add friend, and any other type shows the second menu with
    /// move out and add friend.
    /// </summary>
    public void OpenMenu(string roleId, int type, string roleName)
    {
        m_selectedRoleId = roleId;
        m_selectedRoleName = roleName;
        m_selectedType = type;
        if (type == 0)
        {
            m_btnaddFriend.gameObject.SetActive(false);
            m_btndelete.gameObject.SetActive(true);
            m_imgdropDown.SetActive(true);
            // The child name has a trailing space that matches the scene node. The layout is
            // rebuilt before Lua positions it, so its size is correct.
            RectTransform rt = m_imgdropDown.transform.Find("imgbg ").transform as RectTransform;
            UnityToLuaTools.RebuildLayout(rt);
            Vector3 pos = ScreenToUIPoint(Input.mousePosition);
            LuaBrigde.GetInstance().CallLua("SetRectTransToUIPos", rt, pos, false);
        }
        else if (type == 1)
        {
            m_btnaddFriend.gameObject.SetActive(true);
            m_btndelete.gameObject.SetActive(false);
            m_imgdropDown.SetActive(true);
            RectTransform rt = m_imgdropDown.transform.Find("imgbg ").transform as RectTransform;
            UnityToLuaTools.RebuildLayout(rt);
            Vector3 pos = ScreenToUIPoint(Input.mousePosition);
            LuaBrigde.GetInstance().CallLua("SetRectTransToUIPos", rt, pos, false);
        }
        else
        {
            m_imgotherDropDown.SetActive(true);
            RectTransform rt = m_imgotherDropDown.transform as RectTransform;
            UnityToLuaTools.RebuildLayout(rt);
            // The second menu is placed by setting its anchored position straight from the
            // converted mouse point.
            m_imgotherDropDown.GetComponent<RectTransform>().anchoredPosition = ScreenToUIPoint(Input.mousePosition);
        }
    }
    /// <summary>
    /// Adds one message cell and sets its height. Type 1 is text and type 2 is voice; other types
    /// add nothing. The prefab depends on whether the sender is the local role. The height is the
    /// measured text height plus an offset, so a 36-pixel text with m_textOffset 70 gets a
    /// 106-pixel cell.
    /// </summary>
    private void _AddItemShow(CChatParam msg)
    {
        // Link arguments are filtered out of the stored content before display and measurement.
        string tempTextstr = s_eventArgs.filterRichTextArgs(msg.m_chatData.strContent);
        int fashionType = msg.m_chatData.fashionType;

        if (msg.m_chatData.msgType == 1)
        {
            if (msg.m_chatData.senderId == CRole.GetInstance().GetRoleId())
            {
                m_contentList.AddCell<FriendChatText>(m_Mywordchat, msg, this, false, tempTextstr);
            }
            else
            {
                m_contentList.AddCell<FriendChatText>(m_wordchat, msg, this, false, tempTextstr);
            }
            // The measuring text follows the message's rich text flag so tags are measured the way
            // the cell will draw them.
            m_txt.supportRichText = msg.m_chatData.isRichText;

            tempTextstr = s_eventArgs.filterOutlineConfig(tempTextstr, m_txt);
            m_txt.text = tempTextstr;

            // The new cell is the last one, so its index is the cell count minus 1.
            m_contentList.SetCellSize(m_contentList.GetCellLength() - 1, -1f, GetPreciseTextHeight(m_txt, fashionType, m_textOffset) + m_textOffset);
            Debuger.Log("好友聊天", msg.m_chatData.name, "文本宽高", m_txt.preferredWidth, m_txt.preferredHeight);
        }
        else if (msg.m_chatData.msgType == 2)
        {
            // Voice messages are measured the same way but use m_voiceOffset in place of
            // m_textOffset for their extra height.
            tempTextstr = s_eventArgs.filterOutlineConfig(tempTextstr, m_txt);
            m_txt.text = tempTextstr;
            if (msg.m_chatData.senderId == CRole.GetInstance().GetRoleId())
            {
                m_contentList.AddCell<FriendChatVoice>(m_Myvoicechat, msg, this, false, tempTextstr);
            }
            else
            {
                m_contentList.AddCell<FriendChatVoice>(m_voicechat, msg, this, false, tempTextstr);
            }
            m_contentList.SetCellSize(m_contentList.GetCellLength() - 1, -1f, GetPreciseTextHeight(m_txt, fashionType, m_textOffset) + m_voiceOffset);
        }
    }

    public int GetSelectID()
    {
        return m_curSelect;
    }

    public string GetSelectRoleId()
    {
        return m_friendRoleId;
    }

    /// <summary>
    /// Remembers the voice cell playing last. Recording and closing the window stop it.
    /// </summary>
    public void SetChatVoice(FriendChatVoice chatVoice)
    {
        m_lastChatVoice = chatVoice;
    }

    public FriendChatVoice GetChatVoice()
    {
        return m_lastChatVoice;
    }

    /// <summary>
    /// Flag for whether a voice message is playing, set and read by the voice cells.
    /// </summary>
    public void SetIsVoice(bool isPlayVoice)
    {
        m_isPlayVoice = isPlayVoice;
    }

    public bool GetIsVoice()
    {
        return m_isPlayVoice;
    }

    /// <summary>
    /// Bubble sprite for an id, or an empty string when the id is not in the config.
    /// </summary>
    public string GetBubbleIcon(int id)
    {
        if (m_BubbleIcon.ContainsKey(id))
        {
            return m_BubbleIcon[id];
        }
        return string.Empty;
    }

    public string GetBubbleAtlasName()
    {
        return m_chatBubbleAtlasName;
    }

    /// <summary>
    /// Avatar sprite for a job id, or an empty string when the id is unknown.
    /// </summary>
    public string GetProfessionalIcon(int id)
    {
        if (m_ProfessionalIcon.ContainsKey(id))
        {
            return m_ProfessionalIcon[id];
        }
        return string.Empty;
    }

    /// <summary>
    /// When friends are expanded, redraws cells numbered 0 to the online count minus 1, and then
    /// the offline cells after them.
    /// </summary>
    private void RefreshFriend()
    {
        if (m_isFriendOpen)
        {
            for (int i = 0; i < FriendsService.GetInstance().GetOnlineList().Count; i++)
            {
                m_friendList.RefreshView(i);
            }
            for (int i = 0; i < FriendsService.GetInstance().GetOfflineList().Count; i++)
            {
                m_friendList.RefreshView(i + FriendsService.GetInstance().GetOnlineList().Count);
            }
        }
    }

    private void RefreshStranger()
    {
        if (m_isStranger)
        {
            // Stranger cells are numbered after the friend count plus one header cell.
            int count = FriendsService.GetInstance().GetOnlineList().Count + FriendsService.GetInstance().GetOfflineList().Count + 1;
            for (int i = 0; i < FriendsService.GetInstance().GetOnlineStrangerList().Count; i++)
            {
                m_friendList.RefreshView(i + count);
            }
            for (int i = 0; i < FriendsService.GetInstance().GetOfflineStrangerList().Count; i++)
            {
                m_friendList.RefreshView(i + count + FriendsService.GetInstance().GetOnlineStrangerList().Count);
            }
        }
    }

    public string GetAtlasName()
    {
        return m_atlasName;
    }

    /// <summary>
    /// Turns a screen point into canvas units about the screen centre. The width and height factors
    /// are blended by the scaler's match value. For example, with a match of 0 and a width factor
    /// of 0.5, x=1920 on a 1920-wide screen gives (1920-960)*0.5 = 480.
    /// </summary>
    public Vector2 ScreenToUIPoint(Vector2 pos)
    {
        pos.x = (pos.x - Screen.width * 0.5f) * ((1 - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);
        pos.y = (pos.y - Screen.height * 0.5f) * ((1 - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);

        return pos;
    }

    /// <summary>
    /// Reference size over real size for each axis; ScreenToUIPoint multiplies by these.
    /// </summary>
    private void calculateScaleFactor()
    {
        mScaleFactorW = CMapSetting.ScreenWidth / Screen.width;
        mScaleFactorH = CMapSetting.ScreenHeight / Screen.height;
    }

    /// <summary>
    /// Responds only to CloseWnd events that carry this window's id. It removes every listener this
    /// object registered and stops any voice playing.
    /// </summary>
    private void _CloseWnd(IParam obj)
    {
        StaticParam.CloseWndParam param = obj as StaticParam.CloseWndParam;
        if (m_id != param.m_id)
        {
            return;
        }
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        if (m_lastChatVoice != null)
        {
            m_lastChatVoice.SotpPlay(false);
        }
    }

    /// <summary>
    /// Measures a rich text's height after setting its width to the size fitter's maximum width, so
    /// line wrapping matches the real cell. The result depends only on the text and that width.
    /// </summary>
    public float GetPreciseTextHeight(ZUIRichTextNew text, int fashionType = -1, float defaultHeight = 0f)
    {
        ZUIContentSizeFitter fitter = text.GetComponent<ZUIContentSizeFitter>();
        RectTransform rt = text.GetComponent<RectTransform>();
        if (fitter != null)
        {
            rt.sizeDelta = new Vector2(fitter.MaxWidth, rt.sizeDelta.y);
        }
        // Marking the text dirty makes preferredHeight use the new content and width.
        text.SetZUIRichTextDirty();
        float result = text.preferredHeight;

        return result;
    }




    /// <summary>
    /// Loads the prop grid for a sub-tab: 0 all items, 1 equipment, 2 other props, 3 warehouse.
    /// Other indexes do nothing.
    /// </summary>
    void _OnPropsTable(int index)
    {
        switch (index)
        {
            case 0:
                SetAllProps();
                break;
            case 1:
                SetEquip();
                break;
            case 2:
                SetProps();
                break;
            case 3:
                SetWarehouseProps();
                break;

        }
    }

    /// <summary>
    /// Loads every entry from the Lua function GetPropsList into the prop grid, skipping entries
    /// that are not tables.
    /// </summary>
    void SetAllProps()
    {
        var list_l = Tower.LuaBrigde.GetInstance().CallLua<LuaInterface.LuaTable>("GetPropsList");

        var list = list_l.ToArray();

        List<ChatWndDynamicGridLayout.CellType> list_cc = new List<ChatWndDynamicGridLayout.CellType>();

        for (int i = 0; i != list.Length; ++i)
        {

            LuaInterface.LuaTable temp_table = list[i] as LuaInterface.LuaTable;

            if (temp_table == null)
            {
                continue;
            }
            var temp_obj = new ChatWndDynamicGridLayout.CellType();

            temp_obj.id = temp_table["m_id"].ToString();

            temp_obj.name = temp_table["m_name"].ToString();
            temp_obj.colorName = temp_table["colorName"].ToString();
            // The color is the first "#" followed by six characters in the colored name. With no
            // match, Groups[1].Value is an empty string.
            temp_obj.color = Regex.Match(temp_obj.colorName, @"(#......)").Groups[1].Value;
            temp_obj.icon = temp_table["m_itemIcon"].ToString();
            temp_obj.iconset = temp_table["m_itemIconSet"].ToString();
            temp_obj.frame = temp_table["m_itemIcond"].ToString();
            temp_obj.frameset = temp_table["m_itmeIcondtj"].ToString();
            temp_obj.type = temp_table["m_type"].ToString();
            temp_obj.data = temp_table["data"].ToString();
            // m_default must be a Lua number, which arrives as double before the cast.
            temp_obj.quality = (int)((double)temp_table["m_default"]);


            list_cc.Add(temp_obj);

        }
        // The Lua table is disposed once it is copied, then the grid is reloaded with the new
        // cells.
        list_l.Dispose();
        m_acceleratorPropList.refreshData(list_cc);
    }

    /// <summary>
    /// Same source as SetAllProps, but keeps only entries whose m_type parses to 0. A non-integer
    /// m_type makes int.Parse throw.
    /// </summary>
    void SetEquip()
    {
        var list_l = Tower.LuaBrigde.GetInstance().CallLua<LuaInterface.LuaTable>("GetPropsList");

        var list = list_l.ToArray();

        List<ChatWndDynamicGridLayout.CellType> list_cc = new List<ChatWndDynamicGridLayout.CellType>();

        for (int i = 0; i != list.Length; ++i)
        {

            LuaInterface.LuaTable temp_table = list[i] as LuaInterface.LuaTable;

            if (temp_table == null)
            {
                continue;
            }
            var temp_obj = new ChatWndDynamicGridLayout.CellType();

            temp_obj.id = temp_table["m_id"].ToString();

            temp_obj.name = temp_table["m_name"].ToString();
            temp_obj.colorName = temp_table["colorName"].ToString();
            temp_obj.color = Regex.Match(temp_obj.colorName, @"(#......)").Groups[1].Value;
            temp_obj.icon = temp_table["m_itemIcon"].ToString();
            temp_obj.iconset = temp_table["m_itemIconSet"].ToString();
            temp_obj.frame = temp_table["m_itemIcond"].ToString();
            temp_obj.frameset = temp_table["m_itmeIcondtj"].ToString();
            temp_obj.type = temp_table["m_type"].ToString();
            temp_obj.data = temp_table["data"].ToString();
            temp_obj.quality = (int)((double)temp_table["m_default"]);

            if (int.Parse(temp_obj.type) == 0)
            {
                list_cc.Add(temp_obj);
            }

        }
        list_l.Dispose();
        m_acceleratorPropList.refreshData(list_cc);
    }


    /// <summary>
    /// Same source, but keeps entries whose m_type parses to anything other than 0. These are the
    /// complement of SetEquip.
    /// </summary>
    void SetProps()
    {
        var list_l = Tower.LuaBrigde.GetInstance().CallLua<LuaInterface.LuaTable>("GetPropsList");

        var list = list_l.ToArray();

        List<ChatWndDynamicGridLayout.CellType> list_cc = new List<ChatWndDynamicGridLayout.CellType>();

        for (int i = 0; i != list.Length; ++i)
        {

            LuaInterface.LuaTable temp_table = list[i] as LuaInterface.LuaTable;

            if (temp_table == null)
            {
                continue;
            }
            var temp_obj = new ChatWndDynamicGridLayout.CellType();

            temp_obj.id = temp_table["m_id"].ToString();

            temp_obj.name = temp_table["m_name"].ToString();
            temp_obj.colorName = temp_table["colorName"].ToString();
            temp_obj.color = Regex.Match(temp_obj.colorName, @"(#......)").Groups[1].Value;
            temp_obj.icon = temp_table["m_itemIcon"].ToString();
            temp_obj.iconset = temp_table["m_itemIconSet"].ToString();
            temp_obj.frame = temp_table["m_itemIcond"].ToString();
            temp_obj.frameset = temp_table["m_itmeIcondtj"].ToString();
            temp_obj.type = temp_table["m_type"].ToString();
            temp_obj.data = temp_table["data"].ToString();
            temp_obj.quality = (int)((double)temp_table["m_default"]);

            if (int.Parse(temp_obj.type) != 0)
            {
                list_cc.Add(temp_obj);
            }


        }
        list_l.Dispose();
        m_acceleratorPropList.refreshData(list_cc);

    }


    /// <summary>
    /// Loads the prop grid from the Lua function GetWarehouse, with no filter and the same field
    /// mapping as the other prop loaders.
    /// </summary>
    void SetWarehouseProps()
    {
        var list_l = Tower.LuaBrigde.GetInstance().CallLua<LuaInterface.LuaTable>("GetWarehouse");

        var list = list_l.ToArray();

        List<ChatWndDynamicGridLayout.CellType> list_cc = new List<ChatWndDynamicGridLayout.CellType>();

        for (int i = 0; i != list.Length; ++i)
        {

            LuaInterface.LuaTable temp_table = list[i] as LuaInterface.LuaTable;

            if (temp_table == null)
            {
                continue;
            }
            var temp_obj = new ChatWndDynamicGridLayout.CellType();

            temp_obj.id = temp_table["m_id"].ToString();

            temp_obj.name = temp_table["m_name"].ToString();
            temp_obj.colorName = temp_table["colorName"].ToString();
            temp_obj.color = Regex.Match(temp_obj.colorName, @"(#......)").Groups[1].Value;
            temp_obj.icon = temp_table["m_itemIcon"].ToString();
            temp_obj.iconset = temp_table["m_itemIconSet"].ToString();
            temp_obj.frame = temp_table["m_itemIcond"].ToString();
            temp_obj.frameset = temp_table["m_itmeIcondtj"].ToString();
            temp_obj.type = temp_table["m_type"].ToString();
            temp_obj.data = temp_table["data"].ToString();
            temp_obj.quality = (int)((double)temp_table["m_default"]);

            list_cc.Add(temp_obj);

        }
        list_l.Dispose();
        m_acceleratorPropList.refreshData(list_cc);

    }


    /// <summary>
    /// Asks Lua to open the fashion window with argument 1.
    /// </summary>
    void _OnXiangKuang(GameObject arg1, PointerEventData arg2)
    {
        LuaBrigde.GetInstance().OpenFashionWnd(1);
    }

    /// <summary>
    /// Asks Lua to open the fashion window with argument 2.
    /// </summary>
    void _OnQiPao(GameObject arg1, PointerEventData arg2)
    {
        LuaBrigde.GetInstance().OpenFashionWnd(2);
    }

}
