/*
 * Exercises the main window's editing tools against a fresh test database that holds a mine border
 * and one square goaf, G1, from (200, 200) to (800, 800). Each test opens the window and uses
 * StartTool to choose a layer and a tool through the 编辑 menu. It then feeds mouse and key events,
 * in map coordinates, straight to the returned ITool's handlers. Finally it checks the stored
 * geometry or the row count through TestDatabase. EditVerticesAt builds on StartTool: it picks a
 * feature and enters vertex editing, so the tests that reshape an existing feature start from it.
 */
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.GGMS.GAPClient;
using Xunit;
using static GAPClient.Tests.TestUi;

namespace GAPClient.Tests
{
    /// <summary>
    /// The map tools of the main window's 编辑 menu on the goaf layer, driven through their mouse handlers.
    /// </summary>
    public class EditToolTests
    {
        /// <summary>
        /// Runs before each test, so every test gets a newly created database in which G1 is read
        /// back as goaf feature 1. Tests that need other shapes insert or update rows before they
        /// open the window.
        /// </summary>
        public EditToolTests()
        {
            TestDatabase.Create();
            // the border keeps the goaf's vertices off the edge of the view
            TestDatabase.Execute("Insert Into MineBorder_3 (SHAPE) Values ('POLYGON Z ((-500 -500 0, -500 1500 0, 1500 1500 0, 1500 -500 0, -500 -500 0))')");
            TestDatabase.Execute("Insert Into Goaf_3 (SHAPE,NAME) Values ('POLYGON Z ((200 200 0, 200 800 0, 800 800 0, 800 200 0, 200 200 0))','G1')");
        }

        /// <summary>Chooses the layer (the goaf unless told) in 编辑 → 编辑图层 and starts the tool of the menu item.</summary>
        private static ITool StartTool(frmGGMSMapMain pMapMain, string strTool, string strLayer = "采空区")
        {
            // The top menu's drop-down stays open across both item clicks and is hidden once the
            // tool has been chosen.
            ToolStripMenuItem mnuEdit = MainMenuItem(pMapMain, "编辑");
            mnuEdit.ShowDropDown();
            MainMenuItem(pMapMain, "编辑", "编辑图层", strLayer).PerformClick();
            MainMenuItem(pMapMain, "编辑", strTool).PerformClick();
            mnuEdit.HideDropDown();
            // The tool is read back from the map control rather than from the menu item, and the
            // cast throws if the current tool is not an ITool.
            return (ITool)pMapMain.EditorBus.CurEditMapCtrl.CurrentTool;
        }

        /// <summary>Starts 编辑要素, picks the feature of the layer (the goaf unless told) at the point and double-clicks it for its vertices.</summary>
        private static ITool EditVerticesAt(frmGGMSMapMain pMapMain, double dblX, double dblY, string strLayer = "采空区")
        {
            AxMapControl pAxMapControl = pMapMain.EditorBus.CurEditMapCtrl;
            ITool pTool = StartTool(pMapMain, "编辑要素", strLayer);
            // The point must lie inside the feature for the pick to find it; for example, (500,
            // 500) is the centre of G1.
            Mouse(pAxMapControl, pTool.OnMouseDown, 1, dblX, dblY);
            Mouse(pAxMapControl, pTool.OnMouseUp, 1, dblX, dblY);
            pTool.OnDblClick();
            return pTool;
        }

        [Fact]
        public void APolygonDrawnAndFinishedByDoubleClickIsStored()
        {
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                AxMapControl pAxMapControl = pMapMain.EditorBus.CurEditMapCtrl;
                ITool pTool = StartTool(pMapMain, "画面");
                Assert.IsType<DrawPolygonFeature>(pTool);
                // The three clicks put vertices at (1000, 1000), (1300, 1000) and (1300, 1200),
                // all outside G1.
                foreach (double[] arrPoint in new[] { new[] { 1000.0, 1000 }, new[] { 1300.0, 1000 }, new[] { 1300.0, 1200 } })
                {
                    Mouse(pAxMapControl, pTool.OnMouseDown, 1, arrPoint[0], arrPoint[1]);
                    Mouse(pAxMapControl, pTool.OnMouseUp, 1, arrPoint[0], arrPoint[1]);
                }
                // a double-click gives a second mouse-down at its point
                Mouse(pAxMapControl, pTool.OnMouseDown, 1, 1000, 1200);
                Mouse(pAxMapControl, pTool.OnMouseDown, 1, 1000, 1200);
                // The double-click adds the fourth vertex, (1000, 1200), and finishes the sketch,
                // so the stored rectangle spans 1000–1300 by 1000–1200.
                pTool.OnDblClick();

                // The new polygon is feature 2, and each range allows 3 map units either side of
                // the clicked coordinate.
                IEnvelope pEnvelope = TestDatabase.FeatureExtent("Goaf_3", 2);
                Assert.InRange(pEnvelope.XMin, 997, 1003);
                Assert.InRange(pEnvelope.XMax, 1297, 1303);
                Assert.InRange(pEnvelope.YMin, 997, 1003);
                Assert.InRange(pEnvelope.YMax, 1197, 1203);
            }
        }

        [Fact]
        public void ALineSketchOfOnePointOffersNoVertexToDeleteAndIsNotStoredWithoutAWord()
        {
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                AxMapControl pAxMapControl = pMapMain.EditorBus.CurEditMapCtrl;
                // The 画线 tool is used on the 构造线 layer, whose rows are counted in Tectonic_3 at
                // the end.
                ITool pTool = StartTool(pMapMain, "画线", "构造线");
                foreach (double[] arrPoint in new[] { new[] { 100.0, 100 }, new[] { 300.0, 100 }, new[] { 300.0, 300 } })
                {
                    Mouse(pAxMapControl, pTool.OnMouseDown, 1, arrPoint[0], arrPoint[1]);
                    Mouse(pAxMapControl, pTool.OnMouseUp, 1, arrPoint[0], arrPoint[1]);
                }
                // a right-click on the second vertex, then the sketch dropped by Esc and a new one of one point
                Mouse(pAxMapControl, pTool.OnMouseUp, 2, 300, 100);
                ContextMenuStrip pMenu = ToolContextMenu(pTool, "m_RightButton");
                pMenu.Close();
                // Key code 27 is Esc, which drops the three-point sketch; the next click starts a
                // sketch whose only vertex is (1000, 1000).
                pTool.OnKeyDown(27, 0);
                Mouse(pAxMapControl, pTool.OnMouseDown, 1, 1000, 1000);
                Mouse(pAxMapControl, pTool.OnMouseUp, 1, 1000, 1000);

                Mouse(pAxMapControl, pTool.OnMouseUp, 2, 1300, 1300);
                // A one-point sketch has no vertex that may be deleted, so the 删除结点 item is
                // disabled.
                Assert.False(pMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "删除结点").Enabled);
                pMenu.Close();
                // Key code 13 is Enter, which tries to store the sketch; a one-point line is
                // refused with exactly one message box starting 保存失败！, and no row reaches
                // Tectonic_3.
                Assert.StartsWith("保存失败！", Assert.Single(AnswerMessageBoxes(() => pTool.OnKeyDown(13, 0))));
                Assert.Equal(0L, TestDatabase.Value("Select Count(*) From Tectonic_3"));
            }
        }

        [Fact]
        public void AVertexDraggedAndFinishedFromTheRightClickMenuIsStored()
        {
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                AxMapControl pAxMapControl = pMapMain.EditorBus.CurEditMapCtrl;
                ITool pTool = EditVerticesAt(pMapMain, 500, 500);
                // A move with no button (0) to the corner (800, 800) comes before the press, and
                // the press and drag then take that vertex to (1000, 900).
                Mouse(pAxMapControl, pTool.OnMouseMove, 0, 800, 800);
                Mouse(pAxMapControl, pTool.OnMouseDown, 1, 800, 800);
                Mouse(pAxMapControl, pTool.OnMouseMove, 1, 1000, 900);
                Mouse(pAxMapControl, pTool.OnMouseUp, 1, 1000, 900);
                // The drag alone changes only the edit sketch, so the stored XMax is still 800
                // until 完成 is chosen.
                Assert.Equal(800, TestDatabase.FeatureExtent("Goaf_3", 1).XMax);

                // Button 2 is the right button; its release opens the menu held in the tool's
                // m_RightButton field, which ToolContextMenu reads by name.
                Mouse(pAxMapControl, pTool.OnMouseUp, 2, 1000, 900);
                ContextMenuStrip pMenu = ToolContextMenu(pTool, "m_RightButton");
                pMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "完成").PerformClick();
                pMenu.Close();

                // After 完成, XMin stays exactly 200 because only the north-east corner moved, while
                // XMax and YMax take the dragged position to within 3 units.
                IEnvelope pEnvelope = TestDatabase.FeatureExtent("Goaf_3", 1);
                Assert.Equal(200, pEnvelope.XMin);
                Assert.InRange(pEnvelope.XMax, 997, 1003);
                Assert.InRange(pEnvelope.YMax, 897, 903);
            }
        }

        [Fact]
        public void AFeatureDeletedWhileItsVerticesAreEditedLeavesTheToolReady()
        {
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                AxMapControl pAxMapControl = pMapMain.EditorBus.CurEditMapCtrl;
                ITool pTool = EditVerticesAt(pMapMain, 500, 500);
                // A right-click at (1400, 1400), far from G1, opens the menu kept in
                // m_pNotNearFeatureRBtn instead of m_RightButton.
                Mouse(pAxMapControl, pTool.OnMouseUp, 2, 1400, 1400);
                ContextMenuStrip pMenu = ToolContextMenu(pTool, "m_pNotNearFeatureRBtn");
                pMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "删除图元").PerformClick();
                pMenu.Close();
                // 删除图元 deletes the feature being edited, so Goaf_3 ends up empty.
                Assert.Equal(0L, TestDatabase.Value("Select Count(*) From Goaf_3"));

                // The same right-click must still work after the deletion, and with no feature
                // left the delete item is disabled.
                Mouse(pAxMapControl, pTool.OnMouseUp, 2, 1400, 1400);
                Assert.False(pMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "删除图元").Enabled);
                pMenu.Close();
            }
        }

        [Fact]
        public void AVertexOfAThreePointLineMovedFromThePropertyPanelIsStored()
        {
            // Line F1 passes through (500, 500) at its middle vertex, index 1, which
            // EditVerticesAt then picks on the 构造线 layer.
            TestDatabase.Execute("Insert Into Tectonic_3 (SHAPE,NAME) Values ('LINESTRING Z (200 500 0, 500 500 0, 800 500 0)','F1')");
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                AxMapControl pAxMapControl = pMapMain.EditorBus.CurEditMapCtrl;
                ITool pTool = EditVerticesAt(pMapMain, 500, 500, "构造线");
                // The property panel's handler is called directly, moving vertex 1 to (500, 700);
                // it must raise no message box.
                Assert.Empty(AnswerMessageBoxes(() => ((EditFeatureTool)pTool).CurGeoPropEditUI_OnGeoPropModifyVertxNode(NewPoint(500, 700), 1)));
                Mouse(pAxMapControl, pTool.OnMouseUp, 2, 500, 700);
                ContextMenuStrip pMenu = ToolContextMenu(pTool, "m_RightButton");
                pMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "完成").PerformClick();
                pMenu.Close();
                // Only the middle vertex moved, so YMax becomes exactly 700 while both ends stay
                // at y 500.
                Assert.Equal(700, TestDatabase.FeatureExtent("Tectonic_3", 1).YMax);
            }
        }

        [Fact]
        public void DeletingAVertexOfATriangleIsRefusedAndItsShapeStaysATriangle()
        {
            // The goaf becomes a triangle: three distinct vertices plus the repeated closing
            // point.
            TestDatabase.Execute("Update Goaf_3 Set SHAPE='POLYGON Z ((200 200 0, 200 800 0, 800 200 0, 200 200 0))'");
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                AxMapControl pAxMapControl = pMapMain.EditorBus.CurEditMapCtrl;
                ITool pTool = EditVerticesAt(pMapMain, 300, 300);
                // (800, 200) is one of the triangle's vertices, so both the hover and the
                // right-click land on it.
                Mouse(pAxMapControl, pTool.OnMouseMove, 0, 800, 200);
                Mouse(pAxMapControl, pTool.OnMouseUp, 2, 800, 200);
                ContextMenuStrip pMenu = ToolContextMenu(pTool, "m_RightButton");
                ToolStripItem mnuDeleteNode = pMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "删除结点");
                // The item is enabled for a polygon vertex, yet clicking it gives exactly the
                // message 结点过少不能再进行删除! and removes nothing.
                Assert.True(mnuDeleteNode.Enabled);
                Assert.Equal(new[] { "结点过少不能再进行删除!" }, AnswerMessageBoxes(mnuDeleteNode.PerformClick));
                pMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "完成").PerformClick();
                pMenu.Close();

                // Four points, counting the closing one, and an XMax of 800 show that the triangle
                // was stored unchanged after 完成.
                IPointCollection pStored = (IPointCollection)TestDatabase.OpenFeatureClass("Goaf_3").GetFeature(1).ShapeCopy;
                Assert.Equal(4, pStored.PointCount);
                Assert.Equal(800, ((IGeometry)pStored).Envelope.XMax);
            }
        }
    }
}
