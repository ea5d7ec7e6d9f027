/*
 * Implements the page canvas of a WPF figure designer. Mouse-down, mouse-move and mouse-up
 * handlers create, select, move, resize and duplicate figures, and Paint redraws the page from
 * pageData with the figures still being drawn on top. The handlers share static state:
 * curDrawingFigures holds the in-progress figure, a selection rectangle or Ctrl-drag outline
 * frames; drag_off_x/y hold the last pointer position; selectType says how a drag changes a
 * figure. A normal gesture seeds curDrawingFigures and captures the mouse on down, updates it on
 * move, then commits through PageViewManager (PushUndoStack before AddObject) and releases capture
 * on up. Polylines span several clicks and end on a double-click, and MyArrayList adds
 * element-wise clone, equality and hashing.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

using Forms=System.Windows.Forms;
using NSCommon;

namespace MobileDesigner
{
	/// <summary>
	/// Interaction logic for PageView.xaml
	/// </summary>

	public partial class PageView : UserControl
	{
		/// <summary>
		/// Class Field Definition
		/// </summary>

		private static PageView instance = null;
		/// <summary>
		/// Model that Paint draws and that the handlers read the selection from; the constructor
		/// assigns it.
		/// </summary>
		public PageData pageData;
		/// <summary>
		/// Last pointer position in PageArea coordinates, set on mouse-down and, while dragging a
		/// selection, after every move, so each move uses only the delta since the previous event.
		/// </summary>
		private static int drag_off_x;
		private static int drag_off_y;
		/// <summary>
		/// Static, so every PageView shares it; passed to Figure.move to choose between moving the
		/// body (MOVE) and dragging one resize handle.
		/// </summary>
		private static SELECTTYPE selectType;

		/// <summary>
		/// Painted after all page objects. Holds one new figure for a drawing tool or polyline, a
		/// rubber-band RectFigure for area selection, or one outline frame per selected figure
		/// during a Ctrl-drag.
		/// </summary>
		private static ArrayList curDrawingFigures = new ArrayList();
		/// <summary>
		/// Set when a press lands on a figure and cleared by the first captured move that pushes
		/// undo, so one drag yields one undo step; mouse-up also clears it.
		/// </summary>
		private static bool isMovedFirst;
		/// <summary>
		/// Set when a double-click finishes a polyline or an image has been placed; a later
		/// single-click mouse-up then only clears it instead of starting a new polyline or opening
		/// another file dialog.
		/// </summary>
		private bool isEndingDrawing;

		public PageView()
		{
			InitializeComponent();

			pageData = new PageData();

			// instance and isMovedFirst are static, so constructing a view resets state shared
			// with any earlier view.
			instance = this;		// 現在のインスタンスを保持
			isMovedFirst = false;
			isEndingDrawing = false;
		}

		/// <summary>
		/// Both size properties wrap the control's own Max/Min width and height; no page data is
		/// involved.
		/// </summary>
		public Size MaxSize
		{
			get
			{
				return (new Size(this.MaxWidth, this.MaxHeight));
			}
		}

		public Size MinSize
		{
			get
			{
				return (new Size(this.MinWidth, this.MinHeight));
			}
		}

		public SELECTTYPE SelectType
		{
			get { return selectType; }
			set { selectType = value; }
		}

		/// <summary>
		/// Replacing this list replaces what every view paints as its in-progress layer.
		/// </summary>
		public static ArrayList CurrentFigures
		{
			get { return curDrawingFigures; }
			set { curDrawingFigures = value; }
		}


		// ページビューの再描画を行う
		public void Paint()
		{
			// ツールバーのボタンの可否をセットする(ここではとりこぼしがないように毎回呼び出す)
			MainWindow.EnableObjectAlignTool();
			MainWindow.EnableFontTool();

			// PageArea is resized to the page and cleared before anything is added, so each Paint
			// rebuilds every visual from scratch.
			Size sz = pageData.PageSize;
			PageArea.Height = sz.Height;
			PageArea.Width = sz.Width;
			PageArea.Background = new SolidColorBrush(pageData.PageColor);
			// ページビューを描画前にクリアする
			PageArea.Clear();
			if (pageData == null)
				return;

			// 描画リストの図形を描画する
			lock (this)
			{
				// Objects are drawn in list order, so later entries appear above earlier ones;
				// each gets its own DrawingVisual, added to the canvas before the figure paints
				// into it.
				int figureCount = pageData.ObjectSize;
				for (int i = 0; i < figureCount; i++)
				{
					Figure objectElement = pageData.GetObjectElementAt(i);
					DrawingVisual fmap = new DrawingVisual();		// 図形描画用の描画面を生成する
					PageArea.AddVisual(fmap);						// キャンパスに作成した描画面を追加する
					objectElement.paint(fmap);						// 作成した図形描画用描画面に図形を描画する
				}
				// 現在描画中の図形を描画する
				foreach (Figure figure in curDrawingFigures)
				{
					// 図形をページビューに描画する
					DrawingVisual smap = new DrawingVisual();
					PageArea.AddVisual(smap);
					//paint a figure to Page view
					figure.paint(smap);
				}
				MainWindow.SetFocus();
			}
		}

		/// <summary>
		/// マウスボタンダウン時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void PageMouseDown(object sender, MouseButtonEventArgs e)
		{
			PageViewManager pm = PageViewManager.GetInstance;
			Point loc = e.GetPosition(PageArea);
			// The press point doubles as the starting drag offset for the moves that follow.
			int x = drag_off_x = (int)loc.X;
			int y = drag_off_y = (int)loc.Y;

			// ダブルクリック
			if (e.ClickCount != 1)
			{
				// ClickCount above 1 means a double-click; this branch runs for any button because
				// the right-button check comes later.
				FIGURE currentTool = RibbonBar.GetCurrentTool();
				if (currentTool == FIGURE.POLYLINE)
				{
					if (curDrawingFigures.Count > 0)
					{
						// Undo state is pushed before AddObject so undoing removes the finished
						// polyline.
						pm.PushUndoStack();

						RibbonBar.AllSelect = false;
						PolyLineFigure polyline = (PolyLineFigure)curDrawingFigures[0];
						// The double-click position becomes the last vertex before editing is
						// completed and the figure is committed.
						polyline.add(x, y);
						polyline.completeEditing();
						polyline.selected(true);
						pm.AddObject(polyline);
					}
					// RibbonBar.Hold keeps the current tool after a figure is committed; otherwise
					// the tool reverts to ARROW.
					if (!RibbonBar.Hold)
						RibbonBar.SetCurrentTool(FIGURE.ARROW, this);
					curDrawingFigures.Clear();
					isEndingDrawing = true;
				}
				else
				{
					SELECTTYPE type;
					// With any other tool, a double-click on a figure selects only that figure and
					// opens its properties dialog; on empty space it opens the page properties.
					Figure theobject = pm.findFigure(x, y, out type);
					if (theobject != null)
					{
						RibbonBar.AllSelect = false;
						theobject.selected(true);
						curDrawingFigures.Clear();
						ConfigurationMenu(null, null);
					}
					else
					{
						RibbonBar.AllSelect = false;
						PageConfigurationMenu(null, null);
					}
					MainWindow.SetFocus();
				}
				return;
			}

			// Right-button work (selection and popup) happens in PageMouseUp.
			if (e.ChangedButton == MouseButton.Right)
				return;

			/** 1クリックのとき **/
			Color pc = RibbonBar.GetPenColor();
			Color bc = RibbonBar.GetBackColor();
			string objName = PageData.GetNewObjectName();
			switch (RibbonBar.GetCurrentTool())
			{
				case FIGURE.ARROW:		// 矢印
					// Shift presses skip hit testing here; the selection toggle for Shift happens
					// on mouse-up, though the mouse is still captured.
					if ((Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
					{
						SELECTTYPE type;
						Figure theobject = pm.findFigure(x, y, out type);
						if (theobject != null)
						{	// 図形内にポイントがある場合
							// Ctrl on a figure enters duplicate mode: the selection is left
							// unchanged, outline frames are built on the first move, and copies
							// are made on mouse-up.
							if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
							{
								Cursor = Cursors.ArrowCD;
								SelectType = SELECTTYPE.MOVE;
							}
							else
							{
								// 移動する図形を含めて未選択である場合
								if (!theobject.isSelected())
								{
									// Pressing an unselected figure replaces the selection with
									// it; pressing an already-selected figure keeps the whole
									// multi-selection so the group drags together.
									RibbonBar.AllSelect = false;
									theobject.selected(true);
								}
								// 選択図形の端から移動開始であることを示す
								SelectType = type;
							}
							isMovedFirst = true;
						}
						else
						{	// なにもない時
							RibbonBar.AllSelect = false;
							// A press on empty space starts a zero-size rubber band whose second
							// corner follows the pointer until mouse-up selects the figures inside
							// it.
							RectFigure rect = new RectFigure(x, y, x, y);
							curDrawingFigures.Clear();
							curDrawingFigures.Add(rect);

							SelectType = SELECTTYPE.NOT;	// 何もないことを示す
						}
					}
					PageArea.CaptureMouse();
					break;
				case FIGURE.LINE:		// 直線
					// Each drawing tool seeds a figure with both corners at the press point; moves
					// stretch the opposite corner and mouse-up commits it. POLYLINE, TEXT, TAGVAL
					// and IMAGE do nothing here and act on mouse-up without capturing the mouse.
					LineFigure line = new LineFigure(objName, x, y, x, y, pc);
					curDrawingFigures.Clear();
					curDrawingFigures.Add(line);
					PageArea.CaptureMouse();
					break;
				case FIGURE.RECT:		// 矩形
					RectFigure rect1 = new RectFigure(objName, x, y, x, y, pc, bc);
					curDrawingFigures.Clear();
					curDrawingFigures.Add(rect1);
					PageArea.CaptureMouse();
					break;
				case FIGURE.RNDRECT:		// 角丸矩形
					RoundRectFigure roundrect = new RoundRectFigure(objName, x, y, x, y, pc, bc);
					curDrawingFigures.Clear();
					curDrawingFigures.Add(roundrect);
					PageArea.CaptureMouse();
					break;
				case FIGURE.ARC:		// 円弧
					ArcFigure arc = new ArcFigure(objName, x, y, x, y, pc, bc);
					curDrawingFigures.Clear();
					curDrawingFigures.Add(arc);
					PageArea.CaptureMouse();
					break;
				case FIGURE.CHORD:		// 和音
					ChordFigure chord = new ChordFigure(objName, x, y, x, y, pc, bc);
					curDrawingFigures.Clear();
					curDrawingFigures.Add(chord);
					PageArea.CaptureMouse();
					break;
				case FIGURE.FAN:		// 扇形
					FanFigure fan = new FanFigure(objName, x, y, x, y, pc, bc);
					curDrawingFigures.Clear();
					curDrawingFigures.Add(fan);
					PageArea.CaptureMouse();
					break;
				case FIGURE.OVAL:		// 楕円
					OvalFigure oval = new OvalFigure(objName, x, y, x, y, pc, bc);
					curDrawingFigures.Clear();
					curDrawingFigures.Add(oval);
					PageArea.CaptureMouse();
					break;
				case FIGURE.FREELINE:	// フリーライン
					// A free line starts from a single point and gains one point per captured
					// move.
					FreeLineFigure freeline = new FreeLineFigure(objName, x, y, pc);
					curDrawingFigures.Clear();
					curDrawingFigures.Add(freeline);
					PageArea.CaptureMouse();
					break;
			}
			Paint();
		}

		/// <summary>
		/// マウス移動時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void PageMouseMove(object sender, MouseEventArgs e)
		{
			PageViewManager pm = PageViewManager.GetInstance;
			Point loc = e.GetPosition(PageArea);
			int x = (int)loc.X;
			int y = (int)loc.Y;

			// The status bar shows the pointer position on every move, captured or not.
			Status.ShowLocation(x, y);

			ArrayList selectedFigures = pageData.SelectedFigures;
			SELECTTYPE type;
			// Hit testing runs on every move; its handle type drives the hover cursor.
			Figure theobject = pm.findFigure(x, y, out type);
			FIGURE currentTool = RibbonBar.GetCurrentTool();
			bool isSelected = false;

			// マウスキャプチャー中ではない(クリックされていない)とき
			if (!PageArea.IsMouseCaptured)
			{
				switch (currentTool)
				{
					case FIGURE.ARROW:		// 矢印ツール
						// Resize cursors appear only when the hovered figure is in the selection.
						// Hovering an unselected figure gives Arrow, and with no selection the
						// cursor is left as it is.
						if (selectedFigures != null)
						{
							foreach (object figure in selectedFigures)
							{
								Figure fct = (Figure)figure;
								if (fct == theobject)
								{
									isSelected = true;
									break;
								}
							}

							if (isSelected)
							{
								switch (type)
								{
									case SELECTTYPE.LEFT_TOP:
									case SELECTTYPE.RIGHT_BOTTOM:
										Cursor = Cursors.SizeNWSE;
										break;
									case SELECTTYPE.MIDDLE_TOP:
									case SELECTTYPE.MIDDLE_BOTTOM:
										Cursor = Cursors.SizeNS;
										break;
									case SELECTTYPE.LEFT_BOTTOM:
									case SELECTTYPE.RIGHT_TOP:
										Cursor = Cursors.SizeNESW;
										break;
									case SELECTTYPE.LEFT_MIDDLE:
									case SELECTTYPE.RIGHT_MIDDLE:
										Cursor = Cursors.SizeWE;
										break;
									default:
										Cursor = Cursors.SizeAll;
										break;
								}
							}
							else
							{
								Cursor = Cursors.Arrow;
							}
						}
						break;
					case FIGURE.TEXT:
					case FIGURE.TAGVAL:
						Cursor = Cursors.IBeam;
						break;
					case FIGURE.POLYLINE:
						// Polyline clicks never capture the mouse, so the pending vertex follows
						// the pointer here as a rubber segment.
						if (curDrawingFigures.Count > 0)
						{
							PolyLineFigure curPoly = (PolyLineFigure)curDrawingFigures[0];
							curPoly.setPoint(x, y);
						}
						break;
					default:
						Cursor = Cursors.Cross;
						break;
				}
			}
			else	// マウスキャプチャー中(クリックされている)とき
			{
				switch (currentTool)
				{
				case FIGURE.ARROW:		// 矢印
					if (selectedFigures != null)
					{
						// During a Ctrl-drag the first move adds one outline frame per selected
						// figure at its current area; later moves shift only the frames, and the
						// originals stay put.
						if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
						{	// ctrlキーを押しながら
							if (curDrawingFigures.Count > 0)
							{
								foreach (object draggingFigure in curDrawingFigures)
								{
									Figure figure = ((Figure)draggingFigure);
									figure.move(x - drag_off_x, y - drag_off_y, SelectType);
								}
							}
							else
							{
								foreach (object draggedFigure in selectedFigures)
								{
									Figure figure = ((Figure)draggedFigure);
									Rect r = figure.getObjectArea();
									RectFigure rect = new RectFigure(r.getLeft(), r.getTop(), r.getRight(), r.getBottom());
									curDrawingFigures.Add(rect);
								}
							}
						}
						else
						{
							// A plain drag discards the rubber band from mouse-down, pushes undo
							// once, and moves every selected figure by the delta; SelectType
							// decides move or resize. Example: press at (100,50), move to (103,48)
							// gives (3,-2); the next move to (110,48) gives (7,0).
							curDrawingFigures.Clear();
							if (isMovedFirst)
							{
								pm.PushUndoStack();
								isMovedFirst = false;
							}
							// ドラッグ移動のためのマウスポインタ形状を変更する
							if (isSelected)
								Cursor = Cursors.SizeAll;
							else
								Cursor = Cursors.Arrow;
							foreach (object oneselectedFigure in selectedFigures)
							{
								Figure fct = (Figure)oneselectedFigure;
								fct.move(x - drag_off_x, y - drag_off_y, SelectType);
							}
						}
						drag_off_x = x;
						drag_off_y = y;
					}
					else if (curDrawingFigures.Count > 0)
					{
						Rect r = (Rect)((Figure)curDrawingFigures[0]).getVectorElementAt(0);
						r.setRight(x);
						r.setBottom(y);
					}
					break;
				case FIGURE.LINE:		// 直線
				case FIGURE.RECT:		// 矩形
				case FIGURE.RNDRECT:	// 角丸矩形
				case FIGURE.OVAL:		// 楕円
				{
					// The press corner stays fixed and the other corner follows the pointer, even
					// to its left or above it.
					if (curDrawingFigures.Count > 0)
					{
						Rect r = (Rect)((Figure)curDrawingFigures[0]).getVectorElementAt(0);
						r.setRight(x);
						r.setBottom(y);
					}
					break;
				}
				case FIGURE.ARC:		// 円弧
				case FIGURE.CHORD:		// 和音
				case FIGURE.FAN:		// 扇形
				{
					if (curDrawingFigures.Count > 0)
					{
						// GetEndEdge names the corner that currently follows the pointer; that
						// corner is set to the pointer and the opposite corner becomes the start
						// point s.
						Figure figure = curDrawingFigures[0] as Figure;
						Rect r = (Rect)figure.getVectorElementAt(0);
						IAsymmetry asm = figure as IAsymmetry;
						SELECTTYPE st = asm.GetEndEdge();
						MyPoint s;	// 始点
						MyPoint end;	// 終点

						switch (st)
						{
						case SELECTTYPE.LEFT_TOP:
							r.setLeft(x);
							r.setTop(y);
							s = new MyPoint(r.getRight(), r.getBottom());
							end = new MyPoint(r.getLeft(), r.getTop());
							break;
						case SELECTTYPE.RIGHT_TOP:
							r.setRight(x);
							r.setTop(y);
							s = new MyPoint(r.getLeft(), r.getBottom());
							end = new MyPoint(r.getRight(), r.getTop());
							break;
						case SELECTTYPE.LEFT_BOTTOM:
							r.setLeft(x);
							r.setBottom(y);
							s = new MyPoint(r.getRight(), r.getTop());
							end = new MyPoint(r.getLeft(), r.getBottom());
							break;
						default:
							r.setRight(x);
							r.setBottom(y);
							s = new MyPoint(r.getLeft(), r.getTop());
							end = new MyPoint(r.getRight(), r.getBottom());
							break;
						}
						// 終点の象限で正規化する
						QUADRANT q = r.normalizeRect(s, end);
						switch (q)
						{
						case QUADRANT.LEFT:
							asm.SetEndEdge(SELECTTYPE.LEFT_BOTTOM);
							asm.SetClockWise(1);
							break;
						case QUADRANT.UPPER:
							asm.SetEndEdge(SELECTTYPE.RIGHT_TOP);
							asm.SetClockWise(1);
							break;
						case QUADRANT.UPPER_LEFT:
							asm.SetEndEdge(SELECTTYPE.LEFT_TOP);
							asm.SetClockWise(0);
							break;
						default:
							asm.SetEndEdge(SELECTTYPE.RIGHT_BOTTOM);
							asm.SetClockWise(0);
							break;
						}
					}
					break;
				}
				case FIGURE.FREELINE:	// フリーライン
					if (curDrawingFigures.Count > 0)
					{
						FreeLineFigure freeline = (FreeLineFigure)curDrawingFigures[0];
						// Every captured move appends the pointer position, so the stroke's
						// density follows the mouse event rate.
						freeline.add(x, y);
					}
					break;
				}
			}
			Paint();
		}

		/// <summary>
		/// マウスボタンアップ時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void PageMouseUp(object sender, MouseButtonEventArgs e)
		{
			PageViewManager pm = PageViewManager.GetInstance;
			Point loc = e.GetPosition(PageArea);
			int x = (int)loc.X;
			int y = (int)loc.Y;

			if (e.ChangedButton == MouseButton.Right)
			{
				SELECTTYPE type;
				Figure theobject = pm.findFigure(x, y, out type);
				// Right-clicking an unselected figure or empty space clears the selection and
				// selects the hit figure, if any. Right-clicking a selected figure keeps the whole
				// selection, so the menu acts on all of it.
				if (theobject == null || !theobject.isSelected())
				{
					RibbonBar.AllSelect = false;
					if (theobject != null)
					{
						curDrawingFigures.Clear();
						theobject.selected(true);
					}
				}
				// Repainting before the menu opens makes the changed selection visible behind it.
				Paint();
				ShowPopupMenu(x, y);
				ReleaseMouseCapture();
				return;
			}

			/** ダブルクリックの時は、終了フラグの解除のみ行う **/
			if (e.ClickCount != 1)
			{
				// The second mouse-up of a double-click only resets the flag set by the
				// double-click's mouse-down.
				isEndingDrawing = false;
				return;
			}

			/** 1クリックのとき **/
			string name = PageData.GetNewObjectName();
			Color pc = RibbonBar.GetPenColor();
			Color bc = RibbonBar.GetBackColor();
			switch (RibbonBar.GetCurrentTool())
			{
				case FIGURE.ARROW:	// 矢印
					// Reset so the next drag pushes a fresh undo step even if this press never
					// moved.
					isMovedFirst = false;
					if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
					{
						SELECTTYPE type;
						Figure theobject = pm.findFigure(x, y, out type);
						if (theobject != null)
						{
							// Shift-click toggles the hit figure's selection state; mouse-down did
							// no hit testing for Shift.
							theobject.selected(!theobject.isSelected());
						}
					}
					if (curDrawingFigures.Count > 0)
					{
						// 新規図形作成のためではなく移動のためのドラッグだったとき
						if ((Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control)
						{
							// Without Ctrl, the list held the rubber band, and figures inside the
							// rectangle from drag_off to the release point are selected. A drag
							// with a selection overwrites drag_off on each move.
							pm.selectFiguresInRect(new Rect(drag_off_x, drag_off_y, x, y));
							curDrawingFigures.Clear();
						}
						else
						{
							// Ctrl release duplicates the selection at the outline frames. Frame 0
							// was built from selected figure 0, so the offset is taken once from
							// that pair and applied to every clone. Example: figure 0 at left 40,
							// top 30, frame dropped at 70, 25 gives an offset of (30,-5) for all
							// clones.
							pm.PushUndoStack();

							if (curDrawingFigures.Count > 0)
							{
								Figure draggingFrame = (Figure)curDrawingFigures[0];
								Rect dragr = draggingFrame.getObjectArea();
								Point curpoint = new Point(0, 0);
								ArrayList selectedFigures = pageData.SelectedFigures;
								if (selectedFigures != null)
								{
									// Originals are deselected and the clones are added selected,
									// so the copies become the new selection.
									int count = selectedFigures.Count;
									for (int j = 0; j < count; j++)
									{
										Figure figure = (Figure)selectedFigures[j];
										Rect fr = figure.getObjectArea();
										figure.selected(false);	// 選択を解除する
										if (j == 0)
										{
											curpoint.X = dragr.getLeft() - fr.getLeft();
											curpoint.Y = dragr.getTop() - fr.getTop();
										}
										Figure fct = (Figure)figure.Clone();
										fct.move((int)curpoint.X, (int)curpoint.Y, SelectType);
										fct.selected(true);
										pm.AddObject(fct);
									}
								}
							}
							curDrawingFigures.Clear();
						}
					}
					PageArea.ReleaseMouseCapture();
					break;
				case FIGURE.LINE:	// 直線
				case FIGURE.FREELINE:	// フリーライン
				case FIGURE.RECT:	// 矩形
				case FIGURE.RNDRECT:	// 角丸矩形
				case FIGURE.OVAL:	// 楕円
				case FIGURE.ARC:	// 円弧
				case FIGURE.CHORD:	// 和音
				case FIGURE.FAN:	// 扇形
					// Commits the drawn figure as the only selected object; a click without
					// movement adds it with both corners at the click point.
					if (curDrawingFigures.Count > 0)
					{
						pm.PushUndoStack();
						RibbonBar.AllSelect = false;
						Figure figure = (Figure)curDrawingFigures[0];
						figure.selected(true);
						pm.AddObject(figure);
					}
					if (!RibbonBar.Hold)
						RibbonBar.SetCurrentTool(FIGURE.ARROW, this);
					curDrawingFigures.Clear();
					PageArea.ReleaseMouseCapture();

					break;
				case FIGURE.POLYLINE:	// ポリライン
					// Each single-click adds a vertex, and the first click creates the polyline at
					// the click point. When isEndingDrawing is set, the click only clears it.
					if (!isEndingDrawing && curDrawingFigures.Count > 0)
					{
						((PolyLineFigure)curDrawingFigures[0]).add(new MyPoint(x, y));
					}
					else if (!isEndingDrawing && curDrawingFigures.Count == 0)
					{
						PolyLineFigure polyline = new PolyLineFigure(name, x, y, pc, bc);
						curDrawingFigures.Clear();
						curDrawingFigures.Add(polyline);
					}
					else
						isEndingDrawing = false;
					break;
				case FIGURE.TEXT:	// テキスト
					// Cancel in the text dialog reverts to ARROW even when Hold is on; OK places
					// the text at the click point.
					ValueInputForm vif = new ValueInputForm(INPUTMODE.Text);
					if (Forms.DialogResult.OK == vif.ShowDialog())
					{
						string content = vif.txtTagName.Text;
						Figure textFigure = new TextFigure(name, x, y, pc, bc, content);
						if (!RibbonBar.Hold)
							RibbonBar.SetCurrentTool(FIGURE.ARROW, this);
						curDrawingFigures.Clear();
						pm.PushUndoStack();
						RibbonBar.AllSelect = false;
						textFigure.selected(true);
						pm.AddObject(textFigure);
					}
					else
						RibbonBar.SetCurrentTool(FIGURE.ARROW, this);
					break;
				case FIGURE.TAGVAL:	// TAG/Value
					// Same flow as TEXT, with the dialog in tag-name mode and a TagValFigure as
					// the result.
					vif = new ValueInputForm(INPUTMODE.TagName);
					if (Forms.DialogResult.OK == vif.ShowDialog())
					{
						string content = vif.txtTagName.Text;
						Figure textFigure = new TagValFigure(name, x, y, pc, bc, content);
						if (!RibbonBar.Hold)
							RibbonBar.SetCurrentTool(FIGURE.ARROW, this);
						curDrawingFigures.Clear();
						pm.PushUndoStack();
						RibbonBar.AllSelect = false;
						textFigure.selected(true);
						pm.AddObject(textFigure);
					}
					else
						RibbonBar.SetCurrentTool(FIGURE.ARROW, this);
					break;
				case FIGURE.IMAGE:	// 画像
					if (isEndingDrawing)
					{
						isEndingDrawing = false;
					}
					else
					{
						Forms.OpenFileDialog openFile = new Forms.OpenFileDialog();
						openFile.DefaultExt = ".jpg;.jpeg;.bmp;.gif;.png";
						string filt = "All Images(*.jpg;*.jpeg;*.bmp;*.gif;*.png;)|*.jpg;*.jpeg;*.bmp;*.gif;*.png|";
						filt += "JPEG Files(*.jpg;*.jpeg)|*.jpg;*.jpeg|BMP Files(*.bmp)|*.bmp|GIF Files(*.gif)|*.gif|PNG Files(*.png)|*.png";
						openFile.Filter = filt;
						if (Forms.DialogResult.OK == openFile.ShowDialog())
						{
							try
							{
								string fileName = openFile.FileName;
								// The image is loaded only for its pixel size: a click at (10,20)
								// with a 300×200 image gives corners (10,20) and (310,220). If
								// loading fails, a message is shown and nothing is pushed or
								// added.
								System.Drawing.Image image = System.Drawing.Image.FromFile(fileName);
								Figure imf = new ImageFigure(name, x, y, x + image.Width, y + image.Height, fileName, 0);
								if (!RibbonBar.Hold)
									RibbonBar.SetCurrentTool(FIGURE.ARROW, this);
								curDrawingFigures.Clear();
								pm.PushUndoStack();
								RibbonBar.AllSelect = false;
								imf.selected(true);
								pm.AddObject(imf);
								isEndingDrawing = true;
							}
							catch (Exception)
							{
								Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_INVALID_IMG_FILE_FORMAT"));
							}
						}
					}
					MainWindow.SetFocus();
					break;
			}
			Paint();
		}

		// ポップアップメニューを表示する
		private void ShowPopupMenu(int x, int y)
		{
			PageViewManager pm = PageViewManager.GetInstance;
			ArrayList selectedFigures = pageData.SelectedFigures;
			// The menu is placed from the click point in screen coordinates, shifted 10 pixels
			// right and down.
			Point loc = PageArea.PointToScreen(new Point(x, y));

			ContextMenu popup = new ContextMenu();
			popup.PlacementRectangle = new System.Windows.Rect(loc, new Size(100, 100));
			popup.Placement = PlacementMode.RelativePoint;
			popup.HorizontalOffset = 10;
			popup.VerticalOffset = 10;

			MenuItem copy;
			// With a selection the menu offers clipboard, delete, z-order and properties; the
			// properties item is disabled when more than one figure is selected. Without a
			// selection it offers only paste and page properties.
			if (selectedFigures != null)
			{
				copy = new MenuItem();
				copy.Header = ResourceClass.rcManager.GetString("LABEL_COPY");
				copy.Click += new RoutedEventHandler(this.ObjectCopyMenu);
				popup.Items.Add(copy);

				copy = new MenuItem();
				copy.Header = ResourceClass.rcManager.GetString("LABEL_PASTE");
				copy.Click += new RoutedEventHandler(this.ObjectPasteMenu);
				popup.Items.Add(copy);

				copy = new MenuItem();
				copy.Header = ResourceClass.rcManager.GetString("LABEL_CUT");
				copy.Click += new RoutedEventHandler(this.ObjectCutMenu);
				popup.Items.Add(copy);

				copy = new MenuItem();
				copy.Header = ResourceClass.rcManager.GetString("LABEL_DELETE");
				copy.Click += new RoutedEventHandler(this.ObjectDeleteMenu);
				popup.Items.Add(copy);

				Separator sep = new Separator();
				popup.Items.Add(sep);

				copy = new MenuItem();
				copy.Header = ResourceClass.rcManager.GetString("LABEL_MOVE_BACK");
				copy.Click += new RoutedEventHandler(this.ObjectToRearMenu);
				popup.Items.Add(copy);

				copy = new MenuItem();
				copy.Header = ResourceClass.rcManager.GetString("LABEL_MOVE_FOWARD");
				copy.Click += new RoutedEventHandler(this.ObjectToFowardMenu);
				popup.Items.Add(copy);

				sep = new Separator();
				popup.Items.Add(sep);

				copy = new MenuItem();
				copy.Header = ResourceClass.rcManager.GetString("LABEL_PROPERTY");
				copy.Click += new RoutedEventHandler(this.ConfigurationMenu);
				popup.Items.Add(copy);
				// 複数の図形が選択されている場合は、プロパティはグレー表示とする
				if (selectedFigures.Count > 1)
				{
					copy.IsEnabled = false;
				}
			}
			else
			{
				copy = new MenuItem();
				copy.Header = ResourceClass.rcManager.GetString("LABEL_PASTE");
				copy.Click += new RoutedEventHandler(this.ObjectPasteMenu);
				popup.Items.Add(copy);

				Separator sep = new Separator();
				popup.Items.Add(sep);

				copy = new MenuItem();
				copy.Header = ResourceClass.rcManager.GetString("LABEL_PAGE_PROPERTY");
				copy.Click += new RoutedEventHandler(this.PageConfigurationMenu);
				popup.Items.Add(copy);
			}
			popup.IsOpen = true;
		}

		// ポップアップメニュー(図形の複写)
		public void ObjectCopyMenu(object sender, EventArgs e)
		{
			PageViewManager pm = PageViewManager.GetInstance;
			// With nothing selected a message is shown instead of copying.
			if (pageData.SelectedFigures == null)
				Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_NO_SELECT_OBJECT"));
			else
				pm.Copy();
			MainWindow.SetFocus();
		}

		// ポップアップメニュー(クリップボードから図形の貼り付け)
		public void ObjectPasteMenu(object sender, EventArgs e)
		{
			PageViewManager pm = PageViewManager.GetInstance;
			pm.Paste(PageArea);
		}

		// ポップアップメニュー(図形の切り取り)
		public void ObjectCutMenu(object sender, EventArgs e)
		{
			PageViewManager pm = PageViewManager.GetInstance;
			pm.Cut(PageArea, true);
		}

		// ポップアップメニュー(図形の削除)
		public void ObjectDeleteMenu(object sender, EventArgs e)
		{
			// Deletion asks for OK/Cancel first; it calls the same Cut method with false as the
			// second argument.
			if (Forms.DialogResult.OK == Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_DELETE"), "", Forms.MessageBoxButtons.OKCancel))
			{
				PageViewManager pm = PageViewManager.GetInstance;
				pm.Cut(PageArea, false);
			}
			MainWindow.SetFocus();
		}

		/// <summary>
		/// ポップアップメニュー(最背面に移動)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ObjectToRearMenu(object sender, EventArgs e)
		{
			PageViewManager pm = PageViewManager.GetInstance;
			ArrayList selectedFigures = pageData.SelectedFigures;
			if (selectedFigures != null)
			{
				// One undo push covers the whole group; figures go to the back one by one in
				// selection order.
				pm.PushUndoStack();
				foreach (object figure in selectedFigures)
				{
					Figure fct = (Figure)figure;
					pm.MoveToRearObject(fct);
				}
				Paint();
			}
		}

		/// <summary>
		/// ポップアップメニュー(最前面に移動)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ObjectToFowardMenu(object sender, EventArgs e)
		{
			PageViewManager pm = PageViewManager.GetInstance;
			ArrayList selectedFigures = pageData.SelectedFigures;
			if (selectedFigures != null)
			{
				// Same as ObjectToRearMenu but toward the front, with one undo push for all
				// selected figures.
				pm.PushUndoStack();
				foreach (object figure in selectedFigures)
				{
					Figure fct = (Figure)figure;
					pm.MoveToFowardObject(fct);
				}
				Paint();
			}
		}

		/// <summary>
		/// 図形を右クリックしたときの図形設定画面を表示する
		/// </summary>
		/// <param name="sender">呼び出し元オブジェクト(string検索キーをセットしている)</param>
		/// <param name="e">イベント情報</param>
		public void ConfigurationMenu(object sender, EventArgs e)
		{
			ConfigurationForm cf = new ConfigurationForm();
			// A string sender is passed as the dialog's search location; menu clicks pass a
			// MenuItem and double-clicks pass null, so they leave it unset.
			if ((sender != null) && (sender.GetType() == typeof(string)))
				cf.SearchedLocation = (string)sender;
			if (Forms.DialogResult.OK == cf.ShowDialog())
			{
				// Only an OK result marks the page unsaved and repaints.
				pageData.IsSaved = false;		// ページビューがセーブしてあることを示さない
				Paint();
			}
		}

		/// <summary>
		/// コンテキストメニューからの画面設定ダイアログを表示する
		/// </summary>
		/// <param name="sender">呼び出し元オブジェクト</param>
		/// <param name="e">イベント情報</param>
		public void PageConfigurationMenu(object sender, EventArgs e)
		{
			PageConfigurationForm cf = new PageConfigurationForm();
			// Only an OK result marks the page unsaved and repaints.
			if (Forms.DialogResult.OK == cf.ShowDialog())
			{
				pageData.IsSaved = false;		// ページビューがセーブしてあることを示さない
				Paint();
			}
		}

		/// <summary>
		/// キーから図形を移動する
		/// </summary>
		/// <param name="e"></param>
		public void ViewKeyAction(KeyEventArgs e)
		{
			PageViewManager pm = PageViewManager.GetInstance;
			ArrayList selectedFigures = pageData.SelectedFigures;


			if (selectedFigures == null)
				return;
			foreach (object figure in selectedFigures)
			{
				Figure fct = (Figure)figure;
				Rect fr = fct.getObjectArea();

				if (fr != null)
				{
					// The undo push sits inside the loop, so it runs once for each selected figure
					// with an area. Arrow keys move each such figure by one unit with
					// SELECTTYPE.MOVE.
					pm.PushUndoStack();
					switch (e.Key)
					{
						case Key.Up:
							fct.move(0, -1, SELECTTYPE.MOVE);
							break;

						case Key.Down:
							fct.move(0, 1, SELECTTYPE.MOVE);
							break;
						case Key.Left:
							fct.move(-1, 0, SELECTTYPE.MOVE);
							break;

						case Key.Right:
							fct.move(1, 0, SELECTTYPE.MOVE);
							break;
					}

				}
			}
			Paint();
		}
	}

	/// <summary>
	/// MyArrayList
	/// </summary>
	public class MyArrayList : ArrayList
	{
		// クローンを生成する
		public override object Clone()
		{
			// Deep copy: every element must be a CloneObject, and each is replaced by its own
			// Clone.
			MyArrayList c = new MyArrayList();
			for (int i = 0; i < Count; i++)
			{
				c.Add(((CloneObject)this[i]).Clone());
			}
			return c;
		}

		// 等しいか比較する
		public override bool Equals(object obj)
		{
			// Lists are equal only with the same count and, position by position, the same runtime
			// type and Equals result.
			MyArrayList ma = (MyArrayList)obj;
			if (ma == null || ma.Count != Count)
			{
				return false;
			}
			for (int i = 0; i < Count; i++)
			{
				if (this[i].GetType() != ma[i].GetType())
				{
					return false;
				}

				if (!this[i].Equals(ma[i]))
				{
					return false;
				}
			}

			return true;
		}

		// ハッシュコードを求める
		public override int GetHashCode()
		{
			// XOR ignores order, and equal pairs cancel: [a, b] and [b, a] hash the same, and [a,
			// a] hashes to 0.
			int hashCode = 0;

			for (int i = 0; i < Count; i++)
			{
				hashCode = hashCode ^ this[i].GetHashCode();
			}

			// The XOR of the elements depends only on the contents, and an empty list gives 0.
			return hashCode;
		}
	}
}
