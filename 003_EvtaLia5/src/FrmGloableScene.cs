/*
 * Edits the scene level and colour temperature of each address's scenes held in oDALI. cbType
 * picks the mode. In mode 0, pnlGroup lists 16 groups and pnlScene lists 16 scenes, and P1 gets
 * one UserScene card per existing address in the chosen group, showing the chosen scene. In mode
 * 1, pnlGroup lists existing addresses and P1 gets one card per scene of the chosen address. Cards
 * are built by a BackgroundWorker, added to P1 through Invoke and laid out by P10_SizeChanged.
 * Clicking a card loads its values into the two editor panels; moving an editor writes into every
 * clicked card and flags the scene for saving, and releasing a bar sends a command through oDALI.
 * The isLoad flag keeps handlers from writing back while the form sets controls itself.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvtaLia._5
{
    public partial class FrmGloableScene : Form
    {
        /// <summary>
        /// Lets the worker thread pass a finished UserScene card to ThreadFunction through
        /// P1.Invoke, so the card is added to P1 on the thread that owns P1.
        /// </summary>
        private delegate void AddSceneControl(UserScene tmp);

        /// <summary>
        /// Created in FrmGloableScene_Load, and recreated in backgroundWorker1_RunWorkerCompleted
        /// when a reload was requested while it was busy; its DoWork fills P1 with cards.
        /// </summary>
        private BackgroundWorker backgroundWorker1 = null;   //winform的线程
        /// <summary>
        /// Holds the address and scene data and the channel that writes go through; only the
        /// constructor taking a DALI sets it, so the parameterless constructor leaves it null.
        /// </summary>
        private DALI oDALI = null;
        /// <summary>
        /// While true, the value-changed and checked-changed handlers only refresh their own labels
        /// and visibility, and return before writing into any scene info. It is set during Load and
        /// while tmp_UserControlClick copies a card's values into the editors.
        /// </summary>
        private bool isLoad = false;
        /// <summary>
        /// Set while code selects an entry in cbColorTemperature itself, so
        /// cbColorTemperature_SelectedIndexChanged does not push that entry back into
        /// sbColorTemperature.
        /// </summary>
        private bool isSetcbColorTemp = false;

        /// <summary>
        /// Last horizontal and vertical scroll offsets recorded by P10_Scroll; P10_SizeChanged
        /// restores them after every relayout, so adding a card does not reset the view.
        /// </summary>
        private int Input_X_Value;
        private int Input_Y_Value;
        /// <summary>
        /// Its key events drive multi-selection through MyKeyDown and MyKeyUp; it is started at the
        /// end of Load and stopped in FormClosing.
        /// </summary>
        private UserActivityHook choosesc;

        /// <summary>
        /// In mode 0 the group index is the column read from GroupInclude. The address index
        /// receives the ItemIndex of the clicked address item, which LoadGroupList sets to the
        /// address ID, and DoWork uses it as the position in addressinfo.
        /// </summary>
        private int CurrentSelectedGroupIndex = 0;      //保存group UserControl选中序号
        private int CurrentSelectedAddressIndex = 0;    //保存address UserControl选中序号
        private int CurrentSelectedSceneIndex = 0;      //保存scene UserControl选中序号
        /// <summary>
        /// Guards P10_SizeChanged against re-entry: moving child controls can raise the event
        /// again, and nested calls return at once.
        /// </summary>
        private bool isPainting = false;                //FlowLayoutPanel是否在重画过程中
        /// <summary>
        /// Sets the number of entries in the scene list and, in mode 0, in the group list; their
        /// ItemIndex values run from 0 to 15.
        /// </summary>
        private Byte SceneCount = 16;                   //保存Scene数量
        /// <summary>
        /// DoWork checks it before each card, so setting it (as LoadSceneControlList and
        /// FormClosing do) makes a running load stop early.
        /// </summary>
        private bool isStopBackground = false;          //是否停止后台线程
        /// <summary>
        /// Set when a reload is requested while the worker is still busy;
        /// backgroundWorker1_RunWorkerCompleted then clears P1 and starts a fresh worker.
        /// </summary>
        private bool isStartBackground = false;         //是否重新启动后台线程
        /// <summary>
        /// 0 shows one card per address for a single group and scene, 1 shows every scene of a
        /// single address; it mirrors cbType.SelectedIndex.
        /// </summary>
        private int TypeSelectedIndex = 0;              //当前选中的类型
        int _EditIndex = 0;
        /// <summary>
        /// The setter paints the active editor panel yellow and the other white. Values other than
        /// 0 and 1 are stored without any recolouring. Undo/redo and the hover handlers read this
        /// value to decide which history and which panel they affect.
        /// </summary>
        private int EditIndex
        {
            get { return _EditIndex; }
            set
            {
                _EditIndex = value;
                if (_EditIndex == 0)
                {
                    setPanleYellow(pnlSceneLevel);
                    setPanelWhite(pnlColorTemperature);
                }
                else if (_EditIndex == 1)
                {
                    setPanleYellow(pnlColorTemperature);
                    setPanelWhite(pnlSceneLevel);
                }
            }
        }     //当前正在编辑的控件：0 场景亮度，1 色温

        public FrmGloableScene()
        {
            InitializeComponent();
        }

        public FrmGloableScene(DALI temp)
        {
            InitializeComponent();
            oDALI = temp;
        }

        /// <summary>
        /// Order matters here. Combo boxes and the worker are set up first. The group and scene
        /// lists are built while isLoad is set, so setting cbType.SelectedIndex does not start its
        /// own reload. isLoad is then cleared before the single card load starts, and the key hook
        /// starts last.
        /// </summary>
        private void FrmGloableScene_Load(object sender, EventArgs e)
        {
            Localization.ReadLanguage(this);      //遍历窗体中所有控件，设置Text属性
            isLoad = true;
            cbColorTemperature.Items.Clear();
            // Adds seven entries, indices 0 to 6. The last index is the one SetCbColorTemperature
            // and cbColorTemperature_SelectedIndexChanged treat as the free-entry choice that
            // enables txtColorTemperature.
            for (int i = 0; i <= 6; i++)
                cbColorTemperature.Items.Add(PublicVariable.iniOthers.ReadValue("Public", "0007" + i.ToString()));
            txtColorTemperature.KeyPress += GlobalClass.txt_KeyPress;
            txtColorTemperature.KeyUp += GlobalClass.txt_KeyUp;

            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.WorkerSupportsCancellation = true;

            cbType.Items.Clear();
            cbType.Items.Add(PublicVariable.iniOthers.ReadValue("Public", "00060"));
            cbType.Items.Add(PublicVariable.iniOthers.ReadValue("Public", "00061"));
            // Because isLoad is true, cbType_SelectedIndexChanged only applies the mode and panel
            // widths here and returns before loading, which leaves loading to the two calls below.
            cbType.SelectedIndex = TypeSelectedIndex;
            LoadGroupList(cbType.SelectedIndex);
            LoadScenList();
            isLoad = false;
            // isLoad is cleared first so handlers work normally afterwards; this starts the first
            // background fill of P1.
            LoadSceneControlList();

            choosesc = new UserActivityHook();
            choosesc.KeyDownEvent += MyKeyDown;//挂接键盘按下事件
            choosesc.KeyPressEvent += MyKeyPress;//挂接键盘单击事件
            choosesc.KeyUpEvent += MyKeyUp;//挂接键盘弹起事件
            choosesc.Start();
        }

        /// <summary>
        /// While any Control key is held down, every card in P1 is flagged isMultiSelected;
        /// exceptions are swallowed.
        /// </summary>
        public void MyKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.KeyCode == Keys.RControlKey) || (e.KeyCode == Keys.LControlKey) || (e.KeyCode == Keys.Control) || (e.KeyCode == Keys.ControlKey))
                {
                    for (int i = 0; i < P1.Controls.Count; i++)
                    {
                        if (P1.Controls[i] is UserScene)
                        {
                            (P1.Controls[i] as UserScene).isMultiSelected = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public void MyKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the flag on every card when any key is released, not only Control.
        /// </summary>
        public void MyKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                for (int i = 0; i < P1.Controls.Count; i++)
                {
                    if (P1.Controls[i] is UserScene)
                    {
                        (P1.Controls[i] as UserScene).isMultiSelected = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread. In mode 0 it builds a card for every existing address whose
        /// GroupInclude entry for the selected group is 1, showing that address's scene at
        /// CurrentSelectedSceneIndex and labelled "A" plus the ID. In mode 1 it builds one card per
        /// scene of the selected address, keyed by SceneID. Each card goes to the UI thread with
        /// Invoke, which waits until the card is added, so P1 fills in order. Any exception ends
        /// the load and is only written to debug output.
        /// </summary>
        void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (TypeSelectedIndex == 0)
                {
                    for (int i = 0; i < oDALI.addressinfo.Count; i++)
                    {
                        if (isStopBackground)
                            break;
                        if (oDALI.addressinfo[i].IsExsit && oDALI.addressinfo[i].GroupInclude[CurrentSelectedGroupIndex] == 1)
                        {
                            if (isStopBackground)
                                break;
                            UserScene tmp = new UserScene(oDALI.addressinfo[i].mySceneInfo[CurrentSelectedSceneIndex],
                                oDALI.addressinfo[i].bytLightType, oDALI.isHaveColorTemperature, oDALI.addressinfo[i].ID, TypeSelectedIndex);
                            tmp.lbID.Text = "A" + oDALI.addressinfo[i].ID.ToString();
                            AddSceneControl work = new AddSceneControl(ThreadFunction);
                            P1.Invoke(work, tmp);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < oDALI.addressinfo[CurrentSelectedAddressIndex].mySceneInfo.Count; j++)
                    {
                        if (isStopBackground)
                            break;
                        UserScene tmp = new UserScene(oDALI.addressinfo[CurrentSelectedAddressIndex].mySceneInfo[j],
                                oDALI.addressinfo[CurrentSelectedAddressIndex].bytLightType, oDALI.isHaveColorTemperature, oDALI.addressinfo[CurrentSelectedAddressIndex].mySceneInfo[j].SceneID, TypeSelectedIndex);
                        AddSceneControl work = new AddSceneControl(ThreadFunction);
                        P1.Invoke(work, tmp);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. The click handler is hooked before the add, and
        /// the add raises P1.ControlAdded, which lays out all cards again.
        /// </summary>
        private void ThreadFunction(UserScene tmp)
        {
            tmp.UserControlClick += tmp_UserControlClick;
            P1.Controls.Add(tmp);
        }

        /// <summary>
        /// 当UserScene的Panel被点击时触发，触发后执行函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmp_UserControlClick(object sender, EventArgs e)
        {
            try
            {
                // CheckSelectedCount is true when at most one card is clicked. Only then are the
                // card's values shown and undo/redo enabled from its history. Otherwise the
                // editors reset to checked and 0 with undo/redo off. isLoad stays set throughout,
                // so the bar changes made here do not write back into cards or loop through
                // CheckUndoRedoEnable.
                pnlSceneLevel.Visible = true;
                isLoad = true;
                bool isMultiSelected = CheckSelectedCount();
                tsbPrevious.Enabled = isMultiSelected;
                tsbNext.Enabled = isMultiSelected;
                if (isMultiSelected)
                {
                    // The buttons follow the history of the active editor. One entry disables
                    // both, index 0 enables only redo, and the last index enables only undo. Any
                    // index in between keeps both enabled from the line above; for example, Count
                    // 3 with index 1 leaves both on.
                    if (EditIndex == 0)
                    {
                        if ((sender as UserScene).mySceneInfo.SceneOperation.Count == 1)
                        {
                            tsbPrevious.Enabled = false;
                            tsbNext.Enabled = false;
                        }
                        else if ((sender as UserScene).mySceneInfo.SceneOperation.Count > 1 && (sender as UserScene).mySceneInfo.SceneRedoUndoIndex == 0)
                        {
                            tsbPrevious.Enabled = false;
                            tsbNext.Enabled = true;
                        }
                        else if ((sender as UserScene).mySceneInfo.SceneOperation.Count > 1 && (sender as UserScene).mySceneInfo.SceneRedoUndoIndex == (sender as UserScene).mySceneInfo.SceneOperation.Count - 1)
                        {
                            tsbPrevious.Enabled = true;
                            tsbNext.Enabled = false;
                        }
                        setPanleYellow(pnlSceneLevel);
                        setPanelWhite(pnlColorTemperature);
                    }
                    else if (EditIndex == 1)
                    {
                        if ((sender as UserScene).mySceneInfo.ColorTemperatureOperation.Count == 1)
                        {
                            tsbPrevious.Enabled = false;
                            tsbNext.Enabled = false;
                        }
                        else if ((sender as UserScene).mySceneInfo.ColorTemperatureOperation.Count > 1 && (sender as UserScene).mySceneInfo.ColorTemperatureRedoUndoIndex == 0)
                        {
                            tsbPrevious.Enabled = false;
                            tsbNext.Enabled = true;
                        }
                        else if ((sender as UserScene).mySceneInfo.ColorTemperatureOperation.Count > 1 && (sender as UserScene).mySceneInfo.ColorTemperatureRedoUndoIndex == (sender as UserScene).mySceneInfo.ColorTemperatureOperation.Count - 1)
                        {
                            tsbPrevious.Enabled = true;
                            tsbNext.Enabled = false;
                        }
                        setPanleYellow(pnlColorTemperature);
                        setPanelWhite(pnlSceneLevel);
                    }
                    chbScene.Checked = (sender as UserScene).chbEnable.Checked;
                    // The unchecked state stores 255 in ScenePercent, which is above sbScene's
                    // Maximum of 254, so the bar is moved only when the box is checked.
                    if (chbScene.Checked) sbScene.Value = (sender as UserScene).mySceneInfo.ScenePercent;
                    // A card whose colour temperature label reads N/A hides the colour temperature
                    // panel entirely.
                    if ((sender as UserScene).lbColorTemperature.Text == "N/A")
                    {
                        pnlColorTemperature.Visible = false;
                    }
                    else
                    {
                        pnlColorTemperature.Visible = true;
                        chbColorTemperature.Checked = (sender as UserScene).chbColorTemperature.Checked;
                        sbColorTemperature.Value = (sender as UserScene).mySceneInfo.ColorTemperature;
                    }
                }
                else
                {
                    tsbPrevious.Enabled = false;
                    tsbNext.Enabled = false;
                    chbScene.Checked = true;
                    sbScene.Value = 0;
                    chbColorTemperature.Checked = true;
                    sbColorTemperature.Value = 0;
                }
                // These are called directly while isLoad is still true. They refresh visibility,
                // the percentage label, the combo box and the text box for the values just set,
                // then return before touching any card.
                chbScene_CheckedChanged(null, null);
                chbColorTemperature_CheckedChanged(null, null);
                sbScene_ValueChanged(sbScene, null);
                sbColorTemperature_ValueChanged(sbColorTemperature, null);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
            // Cleared outside the try, so an exception during the copy above still leaves the
            // handlers active.
            isLoad = false;
        }

        /// <summary>
        /// Selects the entry whose first word, with K removed, equals intValue, and disables the
        /// text box; for example, an entry beginning 3000K matches 3000. The loop bound skips the
        /// last entry, which is chosen when nothing matches and enables free entry.
        /// isSetcbColorTemp suppresses the combo's own handler, and a parse failure ends the search
        /// silently.
        /// </summary>
        private void SetCbColorTemperature(int intValue)
        {
            try
            {
                isSetcbColorTemp = true;
                bool isFind = false;
                for (int i = 0; i < cbColorTemperature.Items.Count - 1; i++)
                {
                    string[] strTem = cbColorTemperature.Items[i].ToString().Split(' ');
                    string strTemp1 = strTem[0].ToString();
                    strTemp1 = strTemp1.Replace("K", "");
                    if (Convert.ToInt32(strTemp1) == intValue)
                    {
                        cbColorTemperature.SelectedIndex = i;
                        isFind = true;
                        txtColorTemperature.Enabled = false;
                        break;
                    }
                }
                if (!isFind)
                {
                    cbColorTemperature.SelectedIndex = cbColorTemperature.Items.Count - 1;
                    txtColorTemperature.Enabled = true;
                }
            }
            catch
            {
            }
            isSetcbColorTemp = false;
        }

        /// <summary>
        /// Counts clicked cards and returns true for zero or one, and false as soon as a second is
        /// found. Callers treat true as "a single card can drive the editors and undo/redo".
        /// </summary>
        private bool CheckSelectedCount()
        {
            bool isMultiSelected = true;
            int count = 0;
            for (int i = 0; i < P1.Controls.Count; i++)
            {
                if (P1.Controls[i] is UserScene && (P1.Controls[i] as UserScene).isClicked)
                {
                    ++count;
                    if (count >= 2)
                    {
                        isMultiSelected = false;
                        break;
                    }
                }
            }
            return isMultiSelected;
        }

        /// <summary>
        /// Rebuilds pnlGroup. Mode 0 creates SceneCount group items with ItemIndex 0 to 15. Mode 1
        /// creates one item per existing address, skipping gaps, with ItemIndex set to the address
        /// ID. The item matching the saved selection is highlighted.
        /// </summary>
        private void LoadGroupList(int Type)
        {
            try
            {
                GlobalClass.DisposePanel(pnlGroup);
                int GroupCount = SceneCount;
                if (Type == 1)
                {
                    GroupCount = oDALI.addressinfo.Count;
                }
                bool isFindAddress = false;
                for (int i = 1; i <= GroupCount; i++)
                {
                    if (Type == 1 && !oDALI.addressinfo[i - 1].IsExsit)
                        continue;
                    UserZoneItem tmp = new UserZoneItem();
                    if (Type == 0)
                        tmp.lbName.Text = PublicVariable.iniOthers.ReadValue("Public", "0006" + Type.ToString()) + i.ToString();
                    else if (Type == 1)
                        tmp.lbName.Text = "A" + (i - 1).ToString();
                    tmp.ItemIndex = i - 1;
                    if (Type == 1)
                        tmp.ItemIndex = oDALI.addressinfo[i - 1].ID;
                    tmp.Dock = DockStyle.Top;
                    tmp.UserControlClick += Group_UserControlClick;
                    pnlGroup.Controls.Add(tmp);
                    // Each new item moves to position 0, so the first item created ends up last in
                    // the collection; the fallback below relies on this when it reads Count - 1.
                    pnlGroup.Controls.SetChildIndex(tmp, 0);
                    if (Type == 0)
                    {
                        if (CurrentSelectedGroupIndex == tmp.ItemIndex)
                        {
                            tmp.isClicked = true;
                            tmp.setYellowColor();
                        }
                    }
                    else if (Type == 1)
                    {
                        if (CurrentSelectedAddressIndex == tmp.ItemIndex)
                        {
                            tmp.isClicked = true;
                            tmp.setYellowColor();
                            isFindAddress = true;
                        }
                    }
                }

                // In mode 1, if no item matched the saved address, the first address created
                // becomes selected, so CurrentSelectedAddressIndex always names an existing
                // address.
                if (pnlGroup.Controls.Count > 0 && Type == 1 && !isFindAddress)
                {
                    CurrentSelectedAddressIndex = (pnlGroup.Controls[pnlGroup.Controls.Count - 1] as UserZoneItem).ItemIndex;
                    (pnlGroup.Controls[pnlGroup.Controls.Count - 1] as UserZoneItem).isClicked = true;
                    (pnlGroup.Controls[pnlGroup.Controls.Count - 1] as UserZoneItem).setYellowColor();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Stores the clicked item's ItemIndex as the group or the address according to the mode,
        /// then reloads the cards.
        /// </summary>
        private void Group_UserControlClick(object sender, EventArgs e)
        {
            try
            {
                if (cbType.SelectedIndex == 0)
                {
                    CurrentSelectedGroupIndex = (sender as UserZoneItem).ItemIndex;
                }
                else if (cbType.SelectedIndex == 1)
                {
                    CurrentSelectedAddressIndex = (sender as UserZoneItem).ItemIndex;
                }
                LoadSceneControlList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds SceneCount scene items in the same way, labelled with the ini prefix plus 1 to
        /// 16, and highlights CurrentSelectedSceneIndex.
        /// </summary>
        private void LoadScenList()
        {
            try
            {
                GlobalClass.DisposePanel(pnlScene);
                for (int i = 1; i <= SceneCount; i++)
                {
                    UserZoneItem tmp = new UserZoneItem();
                    tmp.lbName.Text = PublicVariable.iniOthers.ReadValue("Public", "00059") + i.ToString();
                    tmp.ItemIndex = i - 1;
                    tmp.Dock = DockStyle.Top;
                    tmp.UserControlClick += Scene_UserControlClick;
                    pnlScene.Controls.Add(tmp);
                    pnlScene.Controls.SetChildIndex(tmp, 0);
                    if (CurrentSelectedSceneIndex == tmp.ItemIndex)
                    {
                        tmp.isClicked = true;
                        tmp.setYellowColor();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Changing the scene reloads the cards; only mode 0 in DoWork reads the scene index.
        /// </summary>
        private void Scene_UserControlClick(object sender, EventArgs e)
        {
            try
            {
                CurrentSelectedSceneIndex = (sender as UserZoneItem).ItemIndex;
                LoadSceneControlList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Requests a reload. Raising isStopBackground makes a running DoWork quit at its next
        /// check, and P1 is cleared. A busy worker cannot be started again, so in that case the
        /// restart is deferred through isStartBackground. Otherwise the editors and undo/redo are
        /// hidden and the worker starts at once.
        /// </summary>
        private void LoadSceneControlList()
        {
            try
            {
                isStopBackground = true;                           //停止后台线程
                GlobalClass.DisposePanel(P1);
                if (backgroundWorker1.IsBusy)
                    isStartBackground = true;
                else
                {
                    tsbNext.Enabled = false;
                    tsbPrevious.Enabled = false;
                    pnlSceneLevel.Visible = false;
                    pnlColorTemperature.Visible = false;
                    isStopBackground = false;                      //开始后台线程
                    backgroundWorker1.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, and acts only on a deferred reload. It clears
        /// P1 again, because the stopped run may have added cards after the first clear, resets
        /// both flags, and starts a new worker wired the same way as in Load.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (isStartBackground)
                {
                    tsbNext.Enabled = false;
                    tsbPrevious.Enabled = false;
                    pnlSceneLevel.Visible = false;
                    pnlColorTemperature.Visible = false;
                    GlobalClass.DisposePanel(P1);
                    isStartBackground = false;
                    isStopBackground = false;
                    backgroundWorker1 = new BackgroundWorker();
                    backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
                    backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
                    backgroundWorker1.WorkerSupportsCancellation = true;
                    backgroundWorker1.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Redo applies only to the first clicked card, because the loop breaks after it. If the
        /// active editor's history index is not already last, it moves forward one step and the
        /// stored value is copied back into the scene info. getInfo then refreshes the card, and
        /// tmp_UserControlClick re-syncs the editors and buttons. For example, index 1 of Count 3
        /// becomes 2 and redo turns off.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < P1.Controls.Count; i++)
                {
                    if (P1.Controls[i] is UserScene && (P1.Controls[i] as UserScene).isClicked)
                    {
                        if (EditIndex == 0)
                        {
                            if ((P1.Controls[i] as UserScene).mySceneInfo.SceneRedoUndoIndex >= 0 &&
                                (P1.Controls[i] as UserScene).mySceneInfo.SceneOperation.Count > 0 &&
                                (P1.Controls[i] as UserScene).mySceneInfo.SceneRedoUndoIndex < (P1.Controls[i] as UserScene).mySceneInfo.SceneOperation.Count - 1)
                            {
                                (P1.Controls[i] as UserScene).mySceneInfo.SceneRedoUndoIndex++;
                                (P1.Controls[i] as UserScene).mySceneInfo.ScenePercent = (P1.Controls[i] as UserScene).mySceneInfo.SceneOperation[(P1.Controls[i] as UserScene).mySceneInfo.SceneRedoUndoIndex];
                            }
                        }
                        else if (EditIndex == 1)
                        {
                            if ((P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureRedoUndoIndex >= 0 &&
                                (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureOperation.Count > 0 &&
                                (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureRedoUndoIndex < (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureOperation.Count - 1)
                            {
                                (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureRedoUndoIndex++;
                                (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperature = (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureOperation[(P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureRedoUndoIndex];
                            }
                        }
                        (P1.Controls[i] as UserScene).getInfo();
                        tmp_UserControlClick(P1.Controls[i] as UserScene, null);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Undo counterpart: the index steps back one while it is above 0. For example, index 2 of
        /// Count 3 becomes 1, which leaves both buttons enabled.
        /// </summary>
        private void btnPre_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < P1.Controls.Count; i++)
                {
                    if (P1.Controls[i] is UserScene && (P1.Controls[i] as UserScene).isClicked)
                    {
                        if (EditIndex == 0)
                        {
                            if ((P1.Controls[i] as UserScene).mySceneInfo.SceneRedoUndoIndex > 0 &&
                                (P1.Controls[i] as UserScene).mySceneInfo.SceneOperation.Count > 0 &&
                                (P1.Controls[i] as UserScene).mySceneInfo.SceneRedoUndoIndex < (P1.Controls[i] as UserScene).mySceneInfo.SceneOperation.Count)
                            {
                                (P1.Controls[i] as UserScene).mySceneInfo.SceneRedoUndoIndex--;
                                (P1.Controls[i] as UserScene).mySceneInfo.ScenePercent = (P1.Controls[i] as UserScene).mySceneInfo.SceneOperation[(P1.Controls[i] as UserScene).mySceneInfo.SceneRedoUndoIndex];
                            }
                        }
                        else if (EditIndex == 1)
                        {
                            if ((P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureRedoUndoIndex > 0 &&
                                (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureOperation.Count > 0 &&
                                (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureRedoUndoIndex < (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureOperation.Count)
                            {
                                (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureRedoUndoIndex--;
                                (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperature = (P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureOperation[(P1.Controls[i] as UserScene).mySceneInfo.ColorTemperatureRedoUndoIndex];
                            }
                        }
                        (P1.Controls[i] as UserScene).getInfo();
                        tmp_UserControlClick(P1.Controls[i] as UserScene, null);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// The scene list matters only in mode 0, so mode 1 hides it and widens pnlGroup to the
        /// combo's width. During Load, isLoad stops the reload here.
        /// </summary>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TypeSelectedIndex = cbType.SelectedIndex;
                pnlScene.Visible = TypeSelectedIndex == 0;
                if (TypeSelectedIndex == 1)
                {
                    pnlGroup.Width = cbType.Width;
                }
                else
                {
                    pnlGroup.Width = 100;
                }
                if (isLoad)
                    return;
                LoadGroupList(TypeSelectedIndex);
                LoadSceneControlList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Flow layout for P1's cards, also called from P1_ControlAdded. Cards are placed left to
        /// right with 10 px gaps and a 5 px margin, wrapping when the next card would pass the
        /// right edge; each new row starts below the tallest card of the previous row. For example,
        /// a width of 982 with 150-wide cards gives left positions 5, 165, 325, 485, 645 and 805,
        /// and the seventh card wraps because 970 &gt; 832. Tag records each card's position.
        /// AutoScroll is off during the moves, and the saved offset is restored afterwards.
        /// </summary>
        private void P10_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (isPainting)
                    return;
                int XSite = 0, YSite = 0, YMaxLevel = 0;
                isPainting = true;
                (sender as Panel).AutoScroll = false;
                for (int i = 0; i < (sender as Panel).Controls.Count; i++)
                {
                    Control tmp = (sender as Panel).Controls[i];
                    tmp.Tag = i;
                    if (XSite + 10 > (sender as Panel).Width - tmp.Width)
                    {
                        XSite = 0;
                        YSite = YSite + YMaxLevel + 10;
                        YMaxLevel = tmp.Height;
                    }
                    tmp.Left = XSite + 5;
                    tmp.Top = YSite + 5;
                    XSite = XSite + tmp.Width + 10;
                    if (tmp.Height > YMaxLevel)
                        YMaxLevel = tmp.Height;
                }
                (sender as Panel).AutoScroll = true;
                isPainting = false;
                (sender as Panel).AutoScrollPosition = new Point(Input_X_Value, Input_Y_Value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wired to P1.Scroll; remembers each orientation's offset for P10_SizeChanged.
        /// </summary>
        private void P10_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                {
                    Input_X_Value = e.NewValue;
                }
                if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                {
                    Input_Y_Value = e.NewValue;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the download dialog only if some existing address has at least one scene flagged
        /// for saving by level or by colour temperature; otherwise it shows an information message.
        /// </summary>
        private void tsbUpload_Click(object sender, EventArgs e)
        {
            bool isFind = oDALI.addressinfo.Where(P => P.IsExsit).ToList().Where(P => P.mySceneInfo.Where(S => S.isSaveScenePercent || S.isSaveColorTemperature).Count() > 0).Count() > 0;
            if (!isFind)
            {
                MessageBox.Show(PublicVariable.iniOthers.ReadValue("FrmLamTest", "00002"), PublicVariable.StrInformation, MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            }
            else
            {
                FrmDownloadShow frmDownload = new FrmDownloadShow(9, oDALI);
                frmDownload.ShowDialog();
            }
        }

        /// <summary>
        /// After confirmation, sets every card's scene level to 0, flags it for saving and checks
        /// its enable box, whether or not the card is selected; colour temperature is left
        /// unchanged. When at most one card is selected, the editors are then re-synced from it.
        /// </summary>
        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                if (P1.Controls.Count == 0)
                    return;
                if (MessageBox.Show(PublicVariable.iniOthers.ReadValue("Public", "00062"), PublicVariable.StrInformation,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.OK)
                {
                    for (int i = 0; i < P1.Controls.Count; i++)
                    {
                        if (P1.Controls[i] is UserScene)
                        {
                            (P1.Controls[i] as UserScene).mySceneInfo.ScenePercent = 0;
                            (P1.Controls[i] as UserScene).mySceneInfo.isSaveScenePercent = true;

                            (P1.Controls[i] as UserScene).chbEnable.Checked = true;
                            (P1.Controls[i] as UserScene).lbScene.Text = "0%";
                        }
                    }
                    if (CheckSelectedCount())
                    {
                        for (int i = 0; i < P1.Controls.Count; i++)
                        {
                            if (P1.Controls[i] is UserScene && (P1.Controls[i] as UserScene).isClicked)
                            {
                                tmp_UserControlClick(P1.Controls[i] as UserScene, null);
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the key hook and asks a running DoWork to quit at its next check.
        /// </summary>
        private void FrmGloableScene_FormClosing(object sender, FormClosingEventArgs e)
        {
            choosesc.Stop();
            isStopBackground = true;             //停止后台线程
        }

        /// <summary>
        /// Every added card triggers a full relayout, so cards take their place as the worker
        /// delivers them.
        /// </summary>
        private void P1_ControlAdded(object sender, ControlEventArgs e)
        {
            P10_SizeChanged(P1, null);
        }

        /// <summary>
        /// Shows the 0..254 bar value as a percentage on a logarithmic curve, 10^((3i-3)/253 - 1),
        /// rounded to two places. For example, i=1 gives 0.1%, i=128 gives 3.21% and i=254 gives
        /// 100%. The formula would show 0.1 for i=0 as well, so 0 is forced.
        /// </summary>
        private void sbScene_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int i = sbScene.Value;
                double d1 = ((3 * i - 3) / 253.0) - 1;
                double d2 = Math.Round(Math.Pow(10, d1), 2);
                if (i == 0) d2 = 0;
                lbScene1.Text = d2.ToString() + "%";

                if (isLoad)
                    return;
                // Moving the bar makes level the active editor and writes the raw bar value into
                // every clicked card, flagging each for saving; CheckUndoRedoEnable then re-syncs
                // the buttons if only one card is clicked.
                EditIndex = 0;
                for (int j = 0; j < P1.Controls.Count; j++)
                {
                    if (P1.Controls[j] is UserScene && (P1.Controls[j] as UserScene).isClicked)
                    {
                        (P1.Controls[j] as UserScene).mySceneInfo.ScenePercent = Convert.ToByte(sbScene.Value);
                        (P1.Controls[j] as UserScene).getInfo();
                        (P1.Controls[j] as UserScene).mySceneInfo.isSaveScenePercent = true;
                    }
                }
                CheckUndoRedoEnable();
            }
            catch
            {
            }
        }

        /// <summary>
        /// When at most one card is clicked, replays tmp_UserControlClick for it to refresh the
        /// undo/redo state; when more are clicked, the buttons keep their current state.
        /// </summary>
        private void CheckUndoRedoEnable()
        {
            try
            {
                if (CheckSelectedCount())
                {
                    for (int i = 0; i < P1.Controls.Count; i++)
                    {
                        if (P1.Controls[i] is UserScene && (P1.Controls[i] as UserScene).isClicked)
                        {
                            tmp_UserControlClick(P1.Controls[i] as UserScene, null);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The check box toggles the bar and its label. Checked writes the bar value into every
        /// clicked card; unchecked writes 255, a value the bar can never produce. Both cases flag
        /// the scene for saving.
        /// </summary>
        private void chbScene_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                sbScene.Visible = chbScene.Checked;
                lbScene1.Visible = chbScene.Checked;
                if (isLoad)
                    return;
                if (chbScene.Checked)
                {
                    for (int j = 0; j < P1.Controls.Count; j++)
                    {
                        if (P1.Controls[j] is UserScene && (P1.Controls[j] as UserScene).isClicked)
                        {
                            (P1.Controls[j] as UserScene).mySceneInfo.ScenePercent = Convert.ToByte(sbScene.Value);
                            (P1.Controls[j] as UserScene).getInfo();
                            (P1.Controls[j] as UserScene).mySceneInfo.isSaveScenePercent = true;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < P1.Controls.Count; j++)
                    {
                        if (P1.Controls[j] is UserScene && (P1.Controls[j] as UserScene).isClicked)
                        {
                            (P1.Controls[j] as UserScene).mySceneInfo.ScenePercent = 255;
                            (P1.Controls[j] as UserScene).getInfo();
                            (P1.Controls[j] as UserScene).mySceneInfo.isSaveScenePercent = true;
                        }
                    }
                }
                CheckUndoRedoEnable();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pattern for colour temperature. Unchecked stores 0xFFFF (65535), which is above
        /// sbColorTemperature's Maximum of 10000 and matches the initial text set in
        /// InitializeComponent.
        /// </summary>
        private void chbColorTemperature_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                sbColorTemperature.Visible = chbColorTemperature.Checked;
                txtColorTemperature.Visible = chbColorTemperature.Checked;
                cbColorTemperature.Visible = chbColorTemperature.Checked;
                lbK.Visible = chbColorTemperature.Checked;
                if (isLoad)
                    return;
                if (chbColorTemperature.Checked)
                {
                    for (int j = 0; j < P1.Controls.Count; j++)
                    {
                        if (P1.Controls[j] is UserScene && (P1.Controls[j] as UserScene).isClicked)
                        {
                            (P1.Controls[j] as UserScene).mySceneInfo.ColorTemperature = sbColorTemperature.Value;
                            (P1.Controls[j] as UserScene).getInfo();
                            (P1.Controls[j] as UserScene).mySceneInfo.isSaveColorTemperature = true;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < P1.Controls.Count; j++)
                    {
                        if (P1.Controls[j] is UserScene && (P1.Controls[j] as UserScene).isClicked)
                        {
                            (P1.Controls[j] as UserScene).mySceneInfo.ColorTemperature = 0xffff;
                            (P1.Controls[j] as UserScene).getInfo();
                            (P1.Controls[j] as UserScene).mySceneInfo.isSaveColorTemperature = true;
                        }
                    }
                }
                CheckUndoRedoEnable();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The combo and the text box follow the bar on every change, even during isLoad. Only a
        /// user change makes colour temperature the active editor and writes the value into the
        /// clicked cards.
        /// </summary>
        private void sbColorTemperature_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetCbColorTemperature(sbColorTemperature.Value);
                txtColorTemperature.Text = sbColorTemperature.Value.ToString();
                txtColorTemperature.SelectionStart = txtColorTemperature.TextLength;
                if (isLoad)
                    return;
                EditIndex = 1;
                for (int j = 0; j < P1.Controls.Count; j++)
                {
                    if (P1.Controls[j] is UserScene && (P1.Controls[j] as UserScene).isClicked)
                    {
                        (P1.Controls[j] as UserScene).mySceneInfo.ColorTemperature = sbColorTemperature.Value;
                        (P1.Controls[j] as UserScene).getInfo();
                        (P1.Controls[j] as UserScene).mySceneInfo.isSaveColorTemperature = true;
                    }
                }
                CheckUndoRedoEnable();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes the text with bounds 0 and 10000 (sbColorTemperature's Maximum) to
        /// PublicFunction.IsNumStringMode and moves the bar to the result, which updates the cards
        /// through ValueChanged. If Convert.ToInt32 or the Value setter throws, the bar keeps its
        /// old value.
        /// </summary>
        private void txtColorTemperature_Leave(object sender, EventArgs e)
        {
            try
            {
                txtColorTemperature.Text = PublicFunction.IsNumStringMode(txtColorTemperature.Text, 0, 10000);
                txtColorTemperature.SelectionStart = txtColorTemperature.TextLength;
                sbColorTemperature.Value = Convert.ToInt32(txtColorTemperature.Text);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enter applies the text the same way leaving the box does, then also runs the send step
        /// of sbColorTemperature_MouseCaptureChanged.
        /// </summary>
        private void txtColorTemperature_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    txtColorTemperature.Text = PublicFunction.IsNumStringMode(txtColorTemperature.Text, 0, 10000);
                    txtColorTemperature.SelectionStart = txtColorTemperature.TextLength;
                    sbColorTemperature.Value = Convert.ToInt32(txtColorTemperature.Text);
                    sbColorTemperature_MouseCaptureChanged(sbColorTemperature, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs when the bar's mouse capture changes, such as when a drag ends, and sends the level
        /// through oDALI._ptrGroupDataTransfer. Mode 0 sends one write per clicked card, using the
        /// card's ItemIndex as the address. Mode 1 sends a single write for
        /// CurrentSelectedAddressIndex and stops. The raw 0..254 value is sent, not the percentage.
        /// </summary>
        private void sbScene_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                if (isLoad)
                    return;
                EditIndex = 0;
                if (cbType.SelectedIndex == 0)
                {
                    for (int i = 0; i < P1.Controls.Count; i++)
                    {
                        if (P1.Controls[i] is UserScene && (P1.Controls[i] as UserScene).isClicked)
                        {
                            string iAddress = (P1.Controls[i] as UserScene).ItemIndex.ToString();
                            // Fields are space-separated, and only the sixth (address) and the
                            // eighth (level) vary; for example, address 5 at 200 gives "0 13 255
                            // 255 1 5 1 200 0 0 0 0 0 0".
                            string tempStr = "0 13 255 255 1 " + iAddress + " 1 " + sbScene.Value.ToString() + " 0 0 0 0 0 0";
                            oDALI._ptrGroupDataTransfer.Write(oDALI.Requeststring, EIBA.Interop.Falcon.Priority.Normal, 6, false, tempStr);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < P1.Controls.Count; i++)
                    {
                        if (P1.Controls[i] is UserScene && (P1.Controls[i] as UserScene).isClicked)
                        {
                            string tempStr = "0 13 255 255 1 " + CurrentSelectedAddressIndex.ToString() + " 1 " + sbScene.Value.ToString() + " 0 0 0 0 0 0";
                            oDALI._ptrGroupDataTransfer.Write(oDALI.Requeststring, EIBA.Interop.Falcon.Priority.Normal, 6, false, tempStr);
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Colour temperature counterpart of sbScene_MouseCaptureChanged, with the same split
        /// between per-card and single-address writes by mode.
        /// </summary>
        private void sbColorTemperature_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                if (isLoad)
                    return;
                EditIndex = 1;
                if (cbType.SelectedIndex == 0)
                {
                    for (int i = 0; i < P1.Controls.Count; i++)
                    {
                        if (P1.Controls[i] is UserScene && (P1.Controls[i] as UserScene).isClicked)
                        {
                            string iAddress = (P1.Controls[i] as UserScene).ItemIndex.ToString();
                            // The value is split into a high and a low byte; for example, 6500
                            // becomes "25 100", since 25 × 256 + 100 = 6500.
                            string tempStr = "0 47 255 255 1 " + iAddress + " 1 " + (sbColorTemperature.Value / 256).ToString() + " " + (sbColorTemperature.Value % 256).ToString() + " 0 0 0 0 0";
                            oDALI._ptrGroupDataTransfer.Write(oDALI.Requeststring, EIBA.Interop.Falcon.Priority.Normal, 6, false, tempStr);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < P1.Controls.Count; i++)
                    {
                        if (P1.Controls[i] is UserScene && (P1.Controls[i] as UserScene).isClicked)
                        {
                            string tempStr = "0 47 255 255 1 " + CurrentSelectedAddressIndex.ToString()
                                + " 1 " + (sbColorTemperature.Value / 256).ToString() + " " + (sbColorTemperature.Value % 256).ToString() + " 0 0 0 0 0";
                            oDALI._ptrGroupDataTransfer.Write(oDALI.Requeststring, EIBA.Interop.Falcon.Priority.Normal, 6, false, tempStr);
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// With system rendering, limits the clip to the strip minus its bottom two pixel rows for
        /// the rest of this paint event.
        /// </summary>
        private void toolStrip1_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if ((sender as ToolStrip).RenderMode == System.Windows.Forms.ToolStripRenderMode.System)
                {
                    Rectangle rect = new Rectangle(0, 0, toolStrip1.Width, toolStrip1.Height - 2);
                    e.Graphics.SetClip(rect);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hover feedback for the level panel and its children: moving over it turns it light blue
        /// and leaving turns it white, but only when it is not the active yellow editor, so that
        /// highlight is never overwritten.
        /// </summary>
        private void P13_MouseMove(object sender, MouseEventArgs e)
        {
            if (EditIndex != 0)
            {
                setPanelLightBlue(pnlSceneLevel);
            }
        }

        private void P13_MouseLeave(object sender, EventArgs e)
        {
            if (EditIndex != 0)
            {
                setPanelWhite(pnlSceneLevel);
            }
        }

        private void setPanleYellow(Control sender)
        {
            sender.BackColor = Color.Yellow;
        }

        private void setPanelLightBlue(Control sender)
        {
            sender.BackColor = Color.LightBlue;
        }

        private void setPanelWhite(Control sender)
        {
            sender.BackColor = Color.White;
        }

        /// <summary>
        /// Clicking this panel or any of its children, as wired in InitializeComponent, selects
        /// level as the active editor; scrolling its bar does the same.
        /// </summary>
        private void pnlSceneLevel_Click(object sender, EventArgs e)
        {
            EditIndex = 0;
        }

        private void sbScene_Scroll(object sender, ScrollEventArgs e)
        {
            EditIndex = 0;
        }

        private void pnlColorTemperature_Click(object sender, EventArgs e)
        {
            EditIndex = 1;
        }

        private void sbColorTemperature_Scroll(object sender, ScrollEventArgs e)
        {
            EditIndex = 1;
        }

        /// <summary>
        /// Runs on every paint and places the controls left to right, 2 px apart, after the
        /// AutoSize check box, so a longer label text pushes the bar along instead of overlapping
        /// it.
        /// </summary>
        private void pnlColorTemperature_Paint(object sender, PaintEventArgs e)
        {
            sbColorTemperature.Left = chbColorTemperature.Left + chbColorTemperature.Width + 2;
            cbColorTemperature.Left = sbColorTemperature.Left + sbColorTemperature.Width + 2;
            txtColorTemperature.Left = cbColorTemperature.Left + cbColorTemperature.Width + 2;
            lbK.Left = txtColorTemperature.Left + txtColorTemperature.Width + 2;
        }

        private void pnlSceneLevel_Paint(object sender, PaintEventArgs e)
        {
            sbScene.Left = chbScene.Left + chbScene.Width + 2;
            lbScene1.Left = sbScene.Left + sbScene.Width + 2;
        }

        /// <summary>
        /// Same hover rule as the level panel, keyed to colour temperature being the active editor.
        /// </summary>
        private void pnlColorTemperature_MouseLeave(object sender, EventArgs e)
        {
            if (EditIndex != 1)
            {
                setPanelWhite(pnlColorTemperature);
            }
        }

        private void pnlColorTemperature_MouseMove(object sender, MouseEventArgs e)
        {
            if (EditIndex != 1)
            {
                setPanelLightBlue(pnlColorTemperature);
            }
        }

        private void sbScene_MouseEnter(object sender, EventArgs e)
        {
            if (EditIndex != 0)
            {
                setPanelLightBlue(pnlSceneLevel);
            }
        }

        private void sbColorTemperature_MouseEnter(object sender, EventArgs e)
        {
            if (EditIndex != 1)
            {
                setPanelLightBlue(pnlColorTemperature);
            }
        }

        /// <summary>
        /// Picking any entry but the last parses its first word without K, moves the bar there and
        /// locks the text box; the move updates the text box and the cards through
        /// sbColorTemperature_ValueChanged. Picking the last entry unlocks the text box for typing.
        /// Selections made by SetCbColorTemperature are ignored through isSetcbColorTemp.
        /// </summary>
        private void cbColorTemperature_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (isSetcbColorTemp)
                    return;
                if (cbColorTemperature.SelectedIndex < cbColorTemperature.Items.Count - 1)
                {
                    string strTemp = cbColorTemperature.Text;
                    strTemp = strTemp.Split(' ')[0].ToString();
                    strTemp = strTemp.Replace("K", "");
                    isSetcbColorTemp = true;
                    sbColorTemperature.Value = Convert.ToInt32(strTemp);
                    txtColorTemperature.Enabled = false;
                }
                else if (cbColorTemperature.SelectedIndex == cbColorTemperature.Items.Count - 1)
                {
                    txtColorTemperature.Enabled = true;
                }
            }
            catch
            {
            }
            isSetcbColorTemp = false;
        }
    }
}
