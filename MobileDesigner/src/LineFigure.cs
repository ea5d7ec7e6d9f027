/*
 * Models a straight line figure that loads from and saves to an XML page description, paints
 * itself onto a DrawingVisual, and answers hit tests and drags in the designer. Its geometry is
 * the Rect at vector element 0, whose left/top is the start point and right/bottom the end point,
 * so the rect may be unnormalized and keep the line's direction. xmlCreate stores the normalized
 * box origin plus each endpoint relative to it, and setObjectFromXML adds them back. isHit returns
 * a handle type that move then uses to shift one endpoint or the whole line.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using System.ComponentModel;
using System.Reflection;

namespace MobileDesigner {
	public class LineFigure: Figure {
		public LineFigure() {
		}
		public LineFigure(Rect rect): base(rect) {
		}
		public LineFigure(MyPoint x1, MyPoint x2): base(x1, x2) {
		}
		public LineFigure(int x1, int y1, int x2, int y2): base(x1, y1, x2, y2) {
		}
		public LineFigure(Color color): base(color) {
		}
		public LineFigure(Rect rect, Color color): base(rect, color) {
		}
		public LineFigure(MyPoint x1, MyPoint x2, Color color): base(x1, x2, color) {
		}
		public LineFigure(String objname, int x1, int y1, int x2, int y2, Color color):
			base(objname, x1, y1, x2, y2, color) {
		}
		/// <summary>
		/// Reads the name, offset, pen color, two POINT children and the SIZE thickness, applies
		/// search-and-replace to the name when searchPara is given, then passes the navigator on to
		/// createCtrlFromXML. Returns true, or an ArrayList of search results when the control pass
		/// returns one.
		/// </summary>
		public override object setObjectFromXML(XPathNavigator iter, String pageDir, object searchPara) {
			String name = iter.GetAttribute("name", "");
			String objX = iter.GetAttribute("x", "");
			String objY = iter.GetAttribute("y", "");

			iter.MoveToChild("PROPERTY", "");
			iter.MoveToChild("COLOR", "");
			String pen = iter.GetAttribute("pen", "");
			// Returns to PROPERTY, so POINT and SIZE are looked up as its children, matching how
			// xmlCreate nests them.
			iter.MoveToParent();

			iter.MoveToChild("POINT", "");
			String p1X = iter.GetAttribute("x", "");
			String p1Y = iter.GetAttribute("y", "");

			// Assumes the second POINT is the next sibling of the first.
			iter.MoveToNext();
			String p2X = iter.GetAttribute("x", "");
			String p2Y = iter.GetAttribute("y", "");

			iter.MoveToParent();
			iter.MoveToChild("SIZE", "");
			string thickness = iter.GetAttribute("thickness", "");
			iter.MoveToParent();

			// Leaves the navigator on the sibling after PROPERTY, where xmlCreateCTL writes the
			// controls that createCtrlFromXML reads.
			iter.MoveToNext();

			ArrayList retValue = new ArrayList();

			if(searchPara != null)
			{
				NSSharedEdit.SEARCH_AND_REPLACE_INFO info = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)searchPara;

				String ret = NSSharedEdit.SharedEdit.SearchAndReplace(name, info);

				// A non-null ret means the name matched; a result record is kept and the name is
				// replaced.
				if(ret != null)
				{
					// The Location text comes from the DescriptionAttribute on TABITEM.Style.
					Type enumType = typeof(TABITEM);
					MemberInfo[] memInfo = enumType.GetMember(TABITEM.Style.ToString());
					Object[] attributes = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute),false);
					string enumDescription = ((DescriptionAttribute)attributes[0]).Description;

					NSSharedEdit.SEARCH_AND_REPLACE_RESULT result;
					result.Module = -1;
					result.FileName = Path.GetFileName(iter.BaseURI);
					result.Ref = this;
					result.Location = enumDescription;
					result.SearchedStr = name;

					retValue.Add(result);

					name = ret;
				}
			}

			setObjectName(name);

			// pen holds six hex digits RRGGBB as xmlCreate writes them, e.g. "ff8000" gives red
			// 255, green 128, blue 0, with alpha fixed at 255.
			int red   = Int32.Parse(pen.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
			int green = Int32.Parse(pen.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
			int blue  = Int32.Parse(pen.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

			Color dcolor = Color.FromArgb(255, (byte)red, (byte)green, (byte)blue);

			SetPenColor( dcolor );

			// Adds the object offset to each relative endpoint, e.g. x=10, y=5, points (0,20) and
			// (30,0) give start (10,25) and end (40,5).
			Rect rect = new Rect(Int32.Parse(objX) + Int32.Parse(p1X),
				Int32.Parse(objY) + Int32.Parse(p1Y),
				Int32.Parse(objX) + Int32.Parse(p2X),
				Int32.Parse(objY) + Int32.Parse(p2Y));
			add(rect);
			setThickness(Int32.Parse(thickness));

			object lastCmd = createCtrlFromXML(iter, searchPara);
			if (lastCmd != null)
			{
				if(searchPara != null && lastCmd.GetType() == typeof(bool)) 
					return true;

				if(lastCmd.GetType() == typeof(ArrayList))
				{
					retValue.AddRange((ICollection)lastCmd);
					return retValue;
				}
			}

			return true;
		}

		public override void paint(System.Windows.Media.DrawingVisual dv) 
		{
			// Start and end come straight from the stored corners without normalizing, so the
			// drawn direction matches the saved one.
			Rect rect = (Rect) getVectorElementAt(0);

			System.Windows.Point pstart = new System.Windows.Point((double)rect.getLeft(), (double)rect.getTop());
			System.Windows.Point pend = new System.Windows.Point((double)rect.getRight(), (double)rect.getBottom());

			using (DrawingContext dc = dv.RenderOpen()) 
			{
				if (isSelected()) 
				{
					// A selected line is drawn in the back color at alpha 125 with a tracker at
					// each end, flagged as grouped when controls are attached.
					Color color = Color.FromArgb(125, GetBackColor().R, GetBackColor().G, GetBackColor().B);
					System.Windows.Media.Pen pen = new System.Windows.Media.Pen(new SolidColorBrush(color), (double)m_nThickness);
					dc.DrawLine(pen, pstart, pend);

					bool isGrouped = (getControlCount() > 0) ? true : false;
					MyGraphics.drawRectTracker( dc, rect.getLeft(), rect.getTop(), isGrouped );
					MyGraphics.drawRectTracker( dc, rect.getRight(), rect.getBottom(), isGrouped );
				} 
				else 
				{
					System.Windows.Media.Pen pen = new System.Windows.Media.Pen(new SolidColorBrush(GetPenColor()), (double)m_nThickness);
					dc.DrawLine(pen, pstart, pend);
				}
				dc.Close();
			}
		}

		/// <summary>
		/// Writes OBJBASE with the normalized box and each endpoint relative to its top-left, e.g.
		/// ends (10,25) and (40,5) give left 10, top 5, width 30, height 20, and points (0,20) and
		/// (30,0).
		/// </summary>
		public override XmlTextWriter xmlCreate( String dirPath, XmlTextWriter tw ) 
		{
			Rect rc = getObjectArea();
			// Endpoints are read before normalizeRect so their order, and thus the line direction,
			// survives.
			int x0 = rc.getLeft();
			int y0 = rc.getTop();
			int x1 = rc.getRight();
			int y1 = rc.getBottom();

			rc.normalizeRect();
			int left = rc.getLeft();
			int top = rc.getTop();
			int width = rc.getWidth();
			int height = rc.getHeight();

			// Two lowercase hex digits per channel; alpha is not saved.
			String cpen = String.Format("{0:x2}{1:x2}{2:x2}", m_penColor.R, m_penColor.G, m_penColor.B);

			tw.WriteStartElement("OBJBASE");
			tw.WriteAttributeString("type", ((int)m_objType).ToString());
			tw.WriteAttributeString("name", m_objName);
			tw.WriteAttributeString("x", left.ToString());
			tw.WriteAttributeString("y", top.ToString());
			tw.WriteAttributeString("width", width.ToString());
			tw.WriteAttributeString("height", height.ToString());

			tw.WriteStartElement("PROPERTY");
			tw.WriteStartElement("COLOR");
			tw.WriteAttributeString("pen", cpen);
			tw.WriteEndElement();

			x0 -= left;
			y0 -= top;
			tw.WriteStartElement("POINT");
			tw.WriteAttributeString("x", x0.ToString());
			tw.WriteAttributeString("y", y0.ToString());
			tw.WriteEndElement();

			x1 -= left;
			y1 -= top;
			tw.WriteStartElement("POINT");
			tw.WriteAttributeString("x", x1.ToString());
			tw.WriteAttributeString("y", y1.ToString());
			tw.WriteEndElement();

			tw.WriteStartElement("SIZE");
			tw.WriteAttributeString("thickness", getThickness().ToString());
			tw.WriteEndElement();

			// Closes PROPERTY; control children follow it inside OBJBASE.
			tw.WriteEndElement();
			xmlCreateCTL(tw);

			tw.WriteEndElement();
			return tw;
		}

		/// <summary>
		/// Empty when width and height are both zero, i.e. the two endpoints coincide.
		/// </summary>
		public override bool isEmpty() {
			Rect rect = (Rect) getVectorElementAt(0);
			if (rect.getWidth() == 0 && rect.getHeight() == 0) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each endpoint handle is a point inflated by 3 units each way and is tested before the
		/// line itself, so near an end a resize wins over a move.
		/// </summary>
		public override SELECTTYPE isHit(int x, int y) 
		{
			Rect rect = (Rect)getVectorElementAt(0);

			Rect rc = new Rect(rect.getLeft(), rect.getTop(), rect.getLeft(), rect.getTop());
			rc.inflateRect( 3, 3 );

			if ( rc.isHitPoint( x, y ) ) 
			{
				return SELECTTYPE.LEFT_TOP;
			}
			rc = new Rect(rect.getRight(), rect.getBottom(), rect.getRight(), rect.getBottom());
			rc.inflateRect( 3, 3 );
			if ( rc.isHitPoint( x, y ) ) 
			{
				return SELECTTYPE.RIGHT_BOTTOM;
			}
			if( MyMath.isLineHit( rect, x, y ) ) 
			{
				return SELECTTYPE.MOVE;
			}
			return SELECTTYPE.NOT;
		}

		/// <summary>
		/// x and y are deltas, e.g. rect (10,25,40,5) with LEFT_TOP and (2,-3) becomes
		/// (12,22,40,5); MOVE shifts both ends.
		/// </summary>
		public override void move(int x, int y, SELECTTYPE type) 
		{
			Rect rect = (Rect)getVectorElementAt(0);
			if (rect == null)
			{
				System.Windows.Forms.MessageBox.Show(@"Error at LineFigure class, isHit method");
			}

			if (type == SELECTTYPE.LEFT_TOP) 
			{
				rect.setRect(rect.getLeft()+x, rect.getTop()+y, rect.getRight(), rect.getBottom());
			} 
			else if (type == SELECTTYPE.RIGHT_BOTTOM) 
			{
				rect.setRect(rect.getLeft(), rect.getTop(), rect.getRight()+x, rect.getBottom()+y);
			} 
			else if(type == SELECTTYPE.MOVE) 
			{
				rect.setRect(rect.getLeft()+x, rect.getTop()+y, rect.getRight()+x, rect.getBottom()+y);
			}
		}

		/// <summary>
		/// The figure's display label.
		/// </summary>
		public override String ToString() { return "Line"; }
	}
}
