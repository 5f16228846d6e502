/*
 * Lets the user list and edit the coal sample point features of one coal seam's layer. The left
 * grid shows one row per feature, with a hidden last column holding the feature object itself, and
 * the right property grid edits the chosen feature's fields plus X/Y. A grid click loads a row
 * into the property grid, and save, delete, cancel and sort all re-run that handler to resync.
 * Save inserts or updates the feature through the field manager, redraws its symbol and asks the
 * main map form, reached by reflection through its EditorBus property, to refresh. The map-pick
 * button installs a point tool whose callback fills X/Y.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

using XtremePropertyGrid;

using IXVOTEC.MSRP.MSRPCommonSupportLib;
using IXVOTEC.MSRP.CommonUI;
using IXVOTEC.MSRP.CommonUI.SimpleReport;
using IXVOTEC.MSRP.GGMS.GAPToolsBox.Calculate;
using IXVOTEC.MSRP.GGMS.GGMSSupport;
using IXVOTEC.MSRP.EditorFramework;




namespace IXVOTEC.MSRP.GGMS.GAPClient
{
	public partial class frmCoalSampleManageData : Form
	{
		/// <summary>
		/// Feature currently shown in the property grid; set by grid click, save and delete, and
		/// null until a row is chosen or after the grid empties. Locate does nothing while it is
		/// null.
		/// </summary>
		private IFeature m_pCurEditedFeature = null;
		private IFeatureLayer m_pFeatureLayer;
		private IMap m_pMap;
		private AxMapControl m_pAxMapControl;
		private LayerFilterFiledInfoManager m_pLayerFilterFiledInfoManager;
		/// <summary>
		/// Key into MapLayersRefrence.DicCoalSampleFeatureLayer and DicGGMSSymbolFeatureLayer, and
		/// the seam compared with the one the map form is editing.
		/// </summary>
		private string m_strCoalSeamCode = "";
		/// <summary>
		/// Grid index of the selected row; save (update path) and delete use it to reach the
		/// DataRowView, so it must match the current feature's row.
		/// </summary>
		private int m_SelectRowIdx = 0;
		/// <summary>
		/// True from New until a successful save; chooses insert over update in tspSave_Click.
		/// </summary>
		private bool m_IsNewRecord = false;
		private List<string> m_lstNeedLoadFiledNames = null;
		private List<string> m_lstGeologicBoreFieldInfo = null;
		private List<string> m_lstIndustrialFiledInfo = null;
		private List<string> m_lstAdsorbConstantFieldInfo = null;
		private List<string> m_lstAreaDangerForecastFieldInfo = null;
		private List<string> m_lstCommonFieldInfo = null;
		/// <summary>
		/// Stays empty, so LoadManageFieldValue excludes no field.
		/// </summary>
		private List<string> m_lstExcludedLoadToPropertyGrid = null;
		private Form m_pfrmGGMSMapMain = null;

		/// <summary>
		/// Order matters: layer lookup, field lists, manager init, grid table build, property grid
		/// build, then every edit button and the property grid are disabled until a row is clicked
		/// or New is pressed.
		/// </summary>
		public frmCoalSampleManageData(string CoalSeamCode,Form pfrmGGMSMapMain)
		{
			InitializeComponent();
			try
			{
				m_pfrmGGMSMapMain = pfrmGGMSMapMain;
				m_strCoalSeamCode = CoalSeamCode;
				// The lookup throws if the seam has no coal sample layer. The catch below shows
				// that message, and the form stays partly initialised.
				m_pFeatureLayer = MapLayersRefrence.DicCoalSampleFeatureLayer[CoalSeamCode];
				#region 模块要入载的属性字段列表
				m_lstNeedLoadFiledNames = new List<string>();
				//地质钻孔
				m_lstNeedLoadFiledNames.Add("NAME");
				m_lstNeedLoadFiledNames.Add("BOREOBLIQUITY");
				m_lstNeedLoadFiledNames.Add("COALTHICK");
				//工业分析值
				m_lstNeedLoadFiledNames.Add("MAD");
				m_lstNeedLoadFiledNames.Add("AAD");
				m_lstNeedLoadFiledNames.Add("VADF");
				m_lstNeedLoadFiledNames.Add("TAD");
				m_lstNeedLoadFiledNames.Add("ARD");
				m_lstNeedLoadFiledNames.Add("F0");
				//吸附常数
				m_lstNeedLoadFiledNames.Add("CH4A");
				m_lstNeedLoadFiledNames.Add("CH4B");
				m_lstNeedLoadFiledNames.Add("T");
				m_lstNeedLoadFiledNames.Add("TS");
				//区域预测指标
				m_lstNeedLoadFiledNames.Add("DELTAP");
				m_lstNeedLoadFiledNames.Add("LOOSEFIRM");
				//常规信息
				m_lstNeedLoadFiledNames.Add("TSTPERSON");
				m_lstNeedLoadFiledNames.Add("TSTDATE");
				m_lstNeedLoadFiledNames.Add("RELIABILITY");
				#endregion


				m_lstExcludedLoadToPropertyGrid = new List<string>();


				//属性值管理器初始化
				m_pLayerFilterFiledInfoManager = new LayerFilterFiledInfoManager(m_lstNeedLoadFiledNames);
				m_pLayerFilterFiledInfoManager.InitManagerBase(m_pFeatureLayer);
				DataTable dt = new DataTable();
				// One text column per field, titled with its Chinese name, in the manager's
				// dictionary order; null entries get no column.
				foreach (LayerFieldInfo pFieldInfo in this.m_pLayerFilterFiledInfoManager.CureLayerFieldList.Values)
				{
					if (pFieldInfo != null)
					{
						dt.Columns.Add(pFieldInfo.FieldChName);
					}
				}
				// Must stay the last column: grdFeatureBasicParameter_Click reads the feature from
				// column ColumnCount - 1.
				dt.Columns.Add("图元", typeof(object));
				m_pLayerFilterFiledInfoManager.LoadFeatueFieldValueToDataGridView(dt, "");

				//添加图元列
				grdFeatureBasicParameter.DataSource = dt;
				grdFeatureBasicParameter.Columns["图元"].Visible = false;
				grdFeatureBasicParameter.DataBindingComplete += delegate { grdFeatureBasicParameter.Columns["图元"].Visible = false; };//重新绑定时(如窗体显示时)各列重建, 图元列须再隐藏

				#region 进行简单的属性管理器编辑框
				propFeatureBasicParameter.VisualTheme = XTPPropertyGridVisualTheme.xtpGridThemeOffice2003;
				m_lstGeologicBoreFieldInfo = new List<string>(); ;
				m_lstIndustrialFiledInfo = new List<string>(); ;
				m_lstAdsorbConstantFieldInfo = new List<string>();
				m_lstAreaDangerForecastFieldInfo = new List<string>();

				// The five group lists split the 18 names in m_lstNeedLoadFiledNames; each becomes
				// one property grid category in InitPropertyGrid.
				m_lstGeologicBoreFieldInfo.Add("NAME");
				m_lstGeologicBoreFieldInfo.Add("BOREOBLIQUITY");
				m_lstGeologicBoreFieldInfo.Add("COALTHICK");

				m_lstIndustrialFiledInfo.Add("MAD");
				m_lstIndustrialFiledInfo.Add("AAD");
				m_lstIndustrialFiledInfo.Add("VADF");
				m_lstIndustrialFiledInfo.Add("TAD");
				m_lstIndustrialFiledInfo.Add("ARD");
				m_lstIndustrialFiledInfo.Add("F0");

				m_lstAdsorbConstantFieldInfo.Add("CH4A");
				m_lstAdsorbConstantFieldInfo.Add("CH4B");
				m_lstAdsorbConstantFieldInfo.Add("T");
				m_lstAdsorbConstantFieldInfo.Add("TS");

				m_lstAreaDangerForecastFieldInfo.Add("DELTAP");
				m_lstAreaDangerForecastFieldInfo.Add("LOOSEFIRM");

				m_lstCommonFieldInfo = new List<string>();
				m_lstCommonFieldInfo.Add("TSTPERSON");
				m_lstCommonFieldInfo.Add("TSTDATE");
				m_lstCommonFieldInfo.Add("RELIABILITY");

				InitPropertyGrid();
				#endregion

				// With no row selected there is nothing to save, delete, cancel or locate.
				tspSave.Enabled = false;
				rgtSave.Enabled = false;
				tspDelete.Enabled = false;
				rgtDelete.Enabled = false;
				tspCancel.Enabled = false;
				rgtCancel.Enabled = false;
				tspLocateInDrawing.Enabled = false;
				rgtLocateInDrawing.Enabled = false;
				propFeatureBasicParameter.Enabled = false;
			}
			catch (System.Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// Returns false when any step fails, such as the main form lacking an EditorBus property;
		/// callers ignore the result, so a failed refresh is silent.
		/// </summary>
		private bool NotifyAppMapUpdate()
		{
			try
			{
				Type frmMapType = m_pfrmGGMSMapMain.GetType();

				PropertyInfo pEditBusInfo = frmMapType.GetProperty("EditorBus");

				IEditorBus tEditorBus = (IEditorBus)pEditBusInfo.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;

				tEditorBus.CurEditorControllerUI.DoEitorControl(EnumEditorControlOperation.RefreshMap);
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		#region 鼠标点击地图回调代理
		/// <summary>
		/// Called by SelectPointInMap when the user clicks the map; the values land in the X/Y
		/// items that tspSave_Click reads.
		/// </summary>
		private void pSelectPointInMap_OnGetPoint(IPoint pNewPoint)
		{
			propFeatureBasicParameter.FindItem("X").Value = pNewPoint.X;
			propFeatureBasicParameter.FindItem("Y").Value = pNewPoint.Y;

		}
		#endregion

		/// <summary>
		/// Builds the categories from scratch, so callers clear Categories first. FindItem looks
		/// items up by caption, so the two temperature captions must come from the field loading
		/// above; if one were missing, setting Value on the null result would throw.
		/// </summary>
		private void InitPropertyGrid()
		{
			m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter, "煤样管理数据基本信息", m_lstGeologicBoreFieldInfo, false);
			m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter, "煤样管理数据常规信息", m_lstCommonFieldInfo, false);
			m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter, "工业分析指标", m_lstIndustrialFiledInfo, false);
			m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter, "吸附常数", m_lstAdsorbConstantFieldInfo, false);
			m_pLayerFilterFiledInfoManager.LoadFieldInfoToFeaturePropGrid(propFeatureBasicParameter, "区域预测指标", m_lstAreaDangerForecastFieldInfo, false);

			PropertyGridItem propItem = null;

			// Defaults shown for a blank record: 25 and 30.
			propItem = propFeatureBasicParameter.FindItem("煤样原始温度");
			propItem.Value = 25;

			propItem = propFeatureBasicParameter.FindItem("实验室温度");
			propItem.Value = 30;

			propItem = propFeatureBasicParameter.AddCategory("坐标位置");
			propItem.Expanded = true;

			//加载空值
			propItem.AddChildItem(PropertyItemType.PropertyItemDouble, "X", null);
			propItem.AddChildItem(PropertyItemType.PropertyItemDouble, "Y", null);

			// propItem now refers to the child item; the expand-button flag is what raises
			// InplaceButtonDown, which matches on this caption.
			propItem = propItem.AddChildItem(PropertyItemType.PropertyItemString, "图选...", null);
			propItem.Flags = PropertyItemFlags.ItemHasExpandButton;
		}
		#region 打印预览
		private void tspPreview_Click(object sender, EventArgs e)
		{
			SimpleReport.PreviewReport( grdFeatureBasicParameter,"煤样点");
		}
		#endregion

		#region 数据导出
		private void tspExport_Click(object sender, EventArgs e)
		{
			SimpleReport.ExportReport(grdFeatureBasicParameter, "煤样点");
		}
		#endregion

		#region 行过滤
		private void tspFiler_Click(object sender, EventArgs e)
		{
			frmFilterRow.FilterRow(this, grdFeatureBasicParameter);
		}
		#endregion

		#region 列头选择
		private void tspField_Click(object sender, EventArgs e)
		{
			frmGrdColSelect.GridColSelect(grdFeatureBasicParameter, this);
		}
		#endregion

		#region 关闭退出
		private void tspExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region 定位到图元被选择点
		/// <summary>
		/// Brings the map form forward on the selected feature's seam, zooms to the feature and
		/// flashes it.
		/// </summary>
		private void rgtLocateInDrawing_Click(object sender, EventArgs e)
		{
			if (m_pCurEditedFeature != null)
			{
				// Goes on when the map form is already visible or the user answers Yes.
				if (!(m_pfrmGGMSMapMain.Visible || MessageBox.Show("当前操作需要打开地图操作界面，是否打开?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes))
				{
					return;
				}

				Type frmMapType = m_pfrmGGMSMapMain.GetType();

				PropertyInfo pEditBusInfo = frmMapType.GetProperty("EditorBus");

				IEditorBus tEditorBus = (IEditorBus)pEditBusInfo.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;

				//如果目前地图操作的煤层与当前不相同
				if ((m_strCoalSeamCode != tEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode) && (tEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode.ToString() != ""))
				{
					// Asked only when the map is editing a different, non-empty seam code; an
					// empty code opens the layers without a prompt.
					if (MessageBox.Show("当前操作需要在地图操作界面切换煤层,是否切换?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
					{
						return;
					}
				}

				m_pfrmGGMSMapMain.Show();
				tEditorBus.CurEditorControllerUI.OpenCoalSeamMapLayers(m_strCoalSeamCode,"");

				#region 如果为模态对话框 防止AxMapControl获取不到Tool,从而GetAction回调无法调用
				m_pAxMapControl = tEditorBus.CurEditMapCtrl;
				m_pMap = m_pAxMapControl.Map;
				// Form.Show(owner) throws on a form that is already visible, hence hiding first;
				// once owned, later calls skip this.
				if (this.Owner == null)
				{
					this.Visible = false;   //当前窗体
					this.Show(m_pfrmGGMSMapMain);
				}
				#endregion

				//显示自操作提示框
				HelpTipsShowMangaer.ShowHelpTips("003");

				// Expand with asRatio false adds 100 map units on each side, so a point's
				// zero-size envelope becomes a 200 by 200 box.
				IEnvelope pEnv = m_pCurEditedFeature.Shape.Envelope;
				pEnv.Expand(100, 100, false);

				IActiveView pMapActiveView = m_pMap as IActiveView;
				pMapActiveView.Extent = pEnv;
				pMapActiveView.Refresh();

				// Lets the pending repaint from Refresh run before the flash starts.
				Application.DoEvents();
				m_pAxMapControl.FlashShape(m_pCurEditedFeature.ShapeCopy, GGMSBaseSetting.FlashTimes, GGMSBaseSetting.FlashInterval, GGMSBaseSetting.PointFlashSymbol);
			}
		}
		#endregion

		#region 点击属性表格回调函数
		/// <summary>
		/// Only the "图选..." button is handled. It runs the same map-open and seam checks as locate,
		/// then installs a point-pick tool; the tool stays current until a grid click clears it.
		/// </summary>
		private void propFeatureBasicParameter_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
		{
			try
			{
				if (e.item.Caption == "图选...")
				{
					if (!(m_pfrmGGMSMapMain.Visible || MessageBox.Show("当前操作需要打开地图操作界面，是否打开?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes))
					{
						return;
					}

					Type frmMapType = m_pfrmGGMSMapMain.GetType();

					PropertyInfo pEditBusInfo = frmMapType.GetProperty("EditorBus");

					IEditorBus tEditorBus = (IEditorBus)pEditBusInfo.GetValue(m_pfrmGGMSMapMain, null) as IEditorBus;

					//如果目前地图操作的煤层与当前不相同
					if ((m_strCoalSeamCode != tEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode) && (tEditorBus.CurEditorControllerUI.CurEditedCoalSeamCode.ToString() != ""))
					{
						if (MessageBox.Show("当前操作需要在地图操作界面切换煤层,是否切换?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
						{
							return;
						}
					}

					m_pfrmGGMSMapMain.Show();
					tEditorBus.CurEditorControllerUI.OpenCoalSeamMapLayers(m_strCoalSeamCode,"");

					#region 如果为模态对话框 防止AxMapControl获取不到Tool,从而GetAction回调无法调用
					m_pAxMapControl = tEditorBus.CurEditMapCtrl;
					m_pMap = m_pAxMapControl.Map;
					#endregion

					// A new tool per press, wired to pSelectPointInMap_OnGetPoint before OnCreate
					// and before it becomes CurrentTool.
					SelectPointInMap pSelectPointInMap = new SelectPointInMap();
					pSelectPointInMap.SnappingUIControl = tEditorBus.CurSnappingUIControl;

					//表格点击回调
					pSelectPointInMap.OnGetPoint += new GetOnePointFromMapDelegate(pSelectPointInMap_OnGetPoint);
					//初始化操作工具
					pSelectPointInMap.OnCreate(m_pAxMapControl);
					//将工具置入地图控件
					m_pAxMapControl.CurrentTool = pSelectPointInMap as ITool;

					if (this.Owner == null)
					{
						this.Visible = false;   //当前窗体
						this.Show(m_pfrmGGMSMapMain);
					}

					//显示自操作提示框
					HelpTipsShowMangaer.ShowHelpTips("002");
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		#endregion

		#region 选中记录
		/// <summary>
		/// Loads the selected row's feature into the property grid and sets the edit state. Save,
		/// delete, cancel and sort call it directly to resync m_SelectRowIdx and
		/// m_pCurEditedFeature.
		/// </summary>
		private void grdFeatureBasicParameter_Click(object sender, EventArgs e)
		{
			try
			{
				// No selection, or a row whose first cell is null, leaves the current state
				// untouched.
				if (grdFeatureBasicParameter.SelectedRows.Count < 1 || grdFeatureBasicParameter.SelectedRows[0].Cells[0].Value==null)
				{
					return;
				}

				m_SelectRowIdx = grdFeatureBasicParameter.SelectedRows[0].Index;

				IFeature pFeature = (IFeature)grdFeatureBasicParameter.SelectedRows[0].Cells[grdFeatureBasicParameter.ColumnCount - 1].Value;
				m_pCurEditedFeature = pFeature;
				m_pLayerFilterFiledInfoManager.LoadManageFieldValue(pFeature, propFeatureBasicParameter, m_lstExcludedLoadToPropertyGrid);

				//点状图元
				IPoint pPoint = pFeature.ShapeCopy as IPoint;
				PropertyGridItem propItem = propFeatureBasicParameter.FindItem("X");
				propItem.Value = pPoint.X;
				propItem = propFeatureBasicParameter.FindItem("Y");
				propItem.Value = pPoint.Y;

				//设置按钮状态
				tspSave.Enabled = true;
				rgtSave.Enabled = true;
				tspDelete.Enabled = true;
				rgtDelete.Enabled = true;
				// Cancel stays off because a loaded row has no pending new record.
				tspCancel.Enabled = false;
				rgtCancel.Enabled = false;
				tspLocateInDrawing.Enabled = true;
				rgtLocateInDrawing.Enabled = true;
				propFeatureBasicParameter.Enabled = true;
				m_IsNewRecord = false;


				// Stops a pending map pick from overwriting X/Y of the row just loaded.
				if (m_pAxMapControl != null) m_pAxMapControl.CurrentTool = null;
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		#endregion

		#region 删除记录
		/// <summary>
		/// Deletes the symbol and the feature in one edit operation, removes the grid row at
		/// m_SelectRowIdx, then selects a remaining row or resets the form when none is left.
		/// </summary>
		private void tspDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (MessageBox.Show("此删除操作是不可逆的！确认删除吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No) return;

				// The symbol delete and feature delete share one edit operation; an exception
				// inside it reaches the catch, which aborts it.
				IWorkspaceEdit pWsEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
				pWsEdit.StartEditOperation();

				GGMSSymbolManage.DeleteParaPointSymbol(MapLayersRefrence.DicGGMSSymbolFeatureLayer[m_strCoalSeamCode], m_pCurEditedFeature);
				m_pCurEditedFeature.Delete();

				pWsEdit.StopEditOperation();

				//属性表格中的对应行记录删除
				(grdFeatureBasicParameter.Rows[m_SelectRowIdx].DataBoundItem as DataRowView).Delete();

				// The last row is gone: clear the current feature and rebuild a blank property
				// grid.
				if (grdFeatureBasicParameter.Rows.Count == 0)
				{
					tspDelete.Enabled = false;
					rgtDelete.Enabled = false;
					tspSave.Enabled = false;
					rgtSave.Enabled = false;
					rgtLocateInDrawing.Enabled = false;
					tspLocateInDrawing.Enabled = false;
					m_pCurEditedFeature = null;
					propFeatureBasicParameter.Categories.Clear();
					InitPropertyGrid();
				}
				else //表格记录不为空
				{
					if (grdFeatureBasicParameter.SelectedRows.Count > 0)
					{
						m_SelectRowIdx = grdFeatureBasicParameter.SelectedRows[0].Index;
						m_pCurEditedFeature = grdFeatureBasicParameter.Rows[m_SelectRowIdx].Cells["图元"].Value as IFeature;
					}
					else //没有被选中的记录
					{
						//选择第0行
						m_SelectRowIdx = 0;
						// No row is selected after the removal, so the first row is chosen; the
						// grid has at least one row here.
						grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
						m_pCurEditedFeature = grdFeatureBasicParameter.Rows[m_SelectRowIdx].Cells["图元"].Value as IFeature;
					}
					//主动执行
					grdFeatureBasicParameter_Click(this, new System.EventArgs());
				}

				NotifyAppMapUpdate();

				MessageBox.Show("删除成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (System.Exception ex)
			{
				// Aborts the edit operation begun above before reporting the failure.
				IWorkspaceEdit pWsEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
				pWsEdit.AbortEditOperation();
				MessageBox.Show("删除失败！"+ex.Message);
			}
		}
		#endregion

		#region 新增记录
		/// <summary>
		/// Enters new-record mode: only save and cancel make sense, since no feature exists yet to
		/// delete or locate. The property grid is rebuilt with defaults and empty X/Y.
		/// </summary>
		private void tspNew_Click(object sender, EventArgs e)
		{
			m_IsNewRecord = true;

			tspSave.Enabled = true;
			rgtSave.Enabled = true;
			tspDelete.Enabled = false;
			rgtDelete.Enabled = false;
			tspCancel.Enabled = true;
			rgtCancel.Enabled = true;
			tspLocateInDrawing.Enabled = false;
			rgtLocateInDrawing.Enabled = false;
			propFeatureBasicParameter.Enabled = true;

			try
			{
				// Clearing first keeps InitPropertyGrid from adding a second set of categories;
				// errors from the rebuild are ignored.
				propFeatureBasicParameter.Categories.Clear();
				InitPropertyGrid();
			}
			catch (System.Exception)
			{

			}
		}
		#endregion

		#region 保存记录
		/// <summary>
		/// Builds a point from X/Y, then inserts or updates depending on m_IsNewRecord. After
		/// success it redraws the seam's symbol, refreshes the map and reloads the row through the
		/// grid click handler.
		/// </summary>
		private void tspSave_Click(object sender, EventArgs e)
		{
			try
			{

				double dblX,dblY;
				// On a fresh grid X/Y are null, so the unboxing cast throws and the catch reports
				// "保存失败" instead of the prompt below.
				dblX = (double)propFeatureBasicParameter.FindItem("X").Value;
				dblY = (double)propFeatureBasicParameter.FindItem("Y").Value;
				// Either coordinate at 0 is refused, e.g. X = 0, Y = 3500.
				if ((dblX == 0) || (dblY == 0))
				{
					MessageBox.Show("请先输入点坐标或者图选点坐标!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				IWorkspaceEdit pWsEdit = SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit;
				IPoint pPoint = new PointClass();
				pPoint.X = dblX;
				pPoint.Y = dblY;
				IZAware pZaware = pPoint as IZAware;
				// The point is made Z-aware with Z fixed at 0 before it is passed to the insert or
				// update.
				pZaware.ZAware = true;
				pPoint.Z = 0;

				if (m_IsNewRecord)
				{
					// A null result means the insert failed; the grid and mode are left unchanged
					// so the user can correct the point.
					IFeature pNewFeature = m_pLayerFilterFiledInfoManager.InsertNewFeatureFieldValue(SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit, propFeatureBasicParameter, m_pFeatureLayer, pPoint);
					if (pNewFeature == null)
					{
						MessageBox.Show("保存操作失败,请检查选择的点位置是否正确?是否越界?", "系统提示", MessageBoxButtons.OK);
						return;
					}
					else
					{
						m_pLayerFilterFiledInfoManager.InsertNewFeatureValueToDataTable(grdFeatureBasicParameter.DataSource as DataTable, pNewFeature);
						grdFeatureBasicParameter.DataSource = grdFeatureBasicParameter.DataSource;

						m_pCurEditedFeature = pNewFeature;
						// The new row is found by its feature, since a sorted grid may not place
						// it last.
						m_SelectRowIdx = grdFeatureBasicParameter.Rows.Count - 1;
						foreach (DataGridViewRow pRow in grdFeatureBasicParameter.Rows)
						{
							if (pRow.Cells["图元"].Value == (object)pNewFeature) m_SelectRowIdx = pRow.Index;
						}
						grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
						m_IsNewRecord = false;

						GGMSSymbolManage.DrawCoalSampleSysmbol(MapLayersRefrence.DicGGMSSymbolFeatureLayer[m_strCoalSeamCode],m_pCurEditedFeature);
						NotifyAppMapUpdate();
					}
				}
				else
				{
					//更新操作
					//获取到当前要进行编辑的要素对象
					if (m_pCurEditedFeature == null)
					{
						MessageBox.Show("当前选择图元为空!", "系统提示", MessageBoxButtons.OK);
						return;
					}
					// On false, the grid row is left as it was and the feature's symbol is not
					// redrawn.
					if (!m_pLayerFilterFiledInfoManager.UpdateManageFieldValue(SdeGDBManager.Instance.CurSdeWorkspace as IWorkspaceEdit, m_pCurEditedFeature, propFeatureBasicParameter, pPoint))
					{
						MessageBox.Show("保存操作失败,请检查选择的点位置是否正确?是否越界?", "系统提示", MessageBoxButtons.OK);
						return;
					}
					// Refreshes the row at m_SelectRowIdx, so that index must still point at this
					// feature's row.
					m_pLayerFilterFiledInfoManager.UpdateFeatureValueToDataTable((grdFeatureBasicParameter.Rows[m_SelectRowIdx].DataBoundItem as DataRowView), m_pCurEditedFeature);

					grdFeatureBasicParameter.DataSource = grdFeatureBasicParameter.DataSource;

					GGMSSymbolManage.DrawCoalSampleSysmbol(MapLayersRefrence.DicGGMSSymbolFeatureLayer[m_strCoalSeamCode], m_pCurEditedFeature);
					NotifyAppMapUpdate();
				}

				//重新手动执行数据映射
				grdFeatureBasicParameter_Click(this, new EventArgs());
				//更新数据
				m_IsNewRecord = false;
				// The click handler above has already reloaded the saved row and reset the
				// buttons.
				MessageBox.Show("保存成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(" 保存失败"+ex.Message);
			}
		}
		#endregion

		#region 撤销记录
		/// <summary>
		/// Discards property grid edits by reselecting the stored row and reloading it. With an
		/// empty grid the index is out of range and the click handler's guard returns, leaving the
		/// entered values and new-record mode in place.
		/// </summary>
		private void tspCancel_Click(object sender, EventArgs e)
		{
			//重新手动执行数据映射
			if (m_SelectRowIdx >= 0 && m_SelectRowIdx < grdFeatureBasicParameter.Rows.Count)
			{
				grdFeatureBasicParameter.Rows[m_SelectRowIdx].Selected = true;
			}
			grdFeatureBasicParameter_Click(this, new EventArgs());
		}

		#endregion

		#region 相关的工具实现代码
		#region 煤岩体平行比表面积计算
		private void tsmCalculateN_Click(object sender, EventArgs e)
		{
			frmCalculateN.CalculateResult(this);
		}
		#endregion

		#endregion

		#region 解决排序后 记录的当前记录index不能同步问题
		/// <summary>
		/// Sorting moves the selected row to another index; re-running the click handler refreshes
		/// m_SelectRowIdx so save and delete reach the right row.
		/// </summary>
		private void grdFeatureBasicParameter_Sorted(object sender, EventArgs e)
		{
			//重新手动执行数据映射
			grdFeatureBasicParameter_Click(this, new EventArgs());
		}
		#endregion
	}
}
