/*
 * Abstract base for drawn shapes, holding the figure's coordinates, pen and back colors, line
 * thickness, a selection timestamp and a list of attached control objects. The coordinate list
 * holds either Rect entries or MyPoint entries, and getObjectArea, setObjectArea, isHit and
 * paintArea choose their branch by looking only at the first entry. Every constructor calls
 * setObjectType before anything else, and because GetType reports the runtime type even inside a
 * base constructor, each subclass gets its FIGURE value without further work. xmlCreateCTL writes
 * the controls out under CTLBASE, and createCtrlFromXML reads them back by handing each matching
 * element to a new control's setCtlBaseFromXML. CloneBase, Clone and CopyTo copy the figure's
 * state into a new or existing figure.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Xml;
using System.Windows.Threading;
using System.Windows.Media.Effects;
using System.Windows.Resources;
using System.Windows.Shapes;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Xml.XPath;


using NSCommon;

using System.Windows.Media.Media3D;



namespace MobileDesigner
{
	/// <summary>
	/// 
	/// 기본 도형 객체 구현 클래스
	/// 
	/// 1. 좌표 설정
	/// 
	/// </summary>
	public abstract class Figure:CloneObject, IDrawable, IColorable
	{
		/// <summary>
		/// Set only by setObjectType from the exact runtime type; LINE is the fallback for any type
		/// it does not list.
		/// </summary>
		protected FIGURE m_objType;
		protected string m_objName;
		protected int m_nThickness;
		/// <summary>
		/// -1 means not selected; selected(true) replaces it with a yyMMddHHmmssfff number, so a
		/// later selection gives a larger value.
		/// </summary>
		public long m_nSelectedTime;

		/// <summary>
		/// Entries must all be of one kind: the point branches cast every entry to MyPoint, so a
		/// Rect after a leading MyPoint would fail the cast.
		/// </summary>
		protected MyArrayList m_coordinates; 
		/// <summary>
		/// Holds Controls objects; getControl returns the first one whose exact type matches.
		/// </summary>
		protected ArrayList m_controls;

		protected System.Windows.Media.Color m_penColor;
		protected System.Windows.Media.Color m_backColor;

		public abstract bool isEmpty();
		public abstract SELECTTYPE isHit(int x, int y);
		public abstract void move( int x, int y, SELECTTYPE type);
		public abstract void paint(DrawingVisual dv);
		public abstract XmlTextWriter xmlCreate(string dirPath, XmlTextWriter tw);

		/// <summary>
		/// Defaults are an opaque black pen, an opaque mid-gray back color (128 on each channel),
		/// thickness 1 and an unselected state.
		/// </summary>
		public Figure()
		{
			setObjectType();
			m_controls = new ArrayList();
			m_coordinates = new MyArrayList();

			m_penColor = System.Windows.Media.Color.FromArgb(255, 0, 0, 0);
			m_backColor = System.Windows.Media.Color.FromArgb(255, 128, 128, 128);

			m_nThickness = 1;
			m_nSelectedTime = -1;
		}

		/// <summary>
		/// Each of these constructors runs the default setup first and then appends exactly one
		/// coordinate.
		/// </summary>
		public Figure( Rect rect):this()
		{
			add(rect);
		}
		public Figure( MyPoint p1, MyPoint p2):this()
		{
			add(new Rect(p1, p2));
		}
		/// <summary>
		/// The four ints are passed to Rect in left, top, right, bottom order.
		/// </summary>
		public Figure(int left, int top, int right, int bottom ):this()
		{
			add(new Rect(left, top, right, bottom));
		}
		public Figure( MyPoint point ):this()
		{
			add(point);
		}
		public Figure( int x, int y):this()
		{
			add(new MyPoint(x,y));
		}

		/// <summary>
		/// A null or empty list is ignored; otherwise every entry is appended after the existing
		/// ones.
		/// </summary>
		public void add( MyArrayList pointList)
		{
			if(pointList != null && pointList.Count > 0)
				m_coordinates.AddRange(pointList);
		}

		public Figure( string name):this()
		{
			m_objName = name;
		}
		public Figure( string name, Rect rect):this(name)
		{
			add(rect);
		}
		public Figure( string name, MyPoint p1, MyPoint p2):this(name)
		{
			add(new Rect(p1, p2));
		}
		public Figure( string name, int left, int top, int right, int bottom ):this(name)
		{
			add(new Rect(left, top, right, bottom));
		}
		public Figure( string name, MyPoint point ):this(name)
		{
			add(point);
		}
		public Figure( string name, int x, int y):this(name)
		{
			add(new MyPoint(x,y));
		}

		/// <summary>
		/// Repeats the default constructor's setup instead of chaining to it, and differs only in
		/// taking the pen color from c, so a change to the defaults has to be made in both places.
		/// </summary>
		public Figure( System.Windows.Media.Color c)
		{
			setObjectType();
			m_controls = new ArrayList();
			m_coordinates = new MyArrayList();

			m_penColor = c;
			m_backColor = System.Windows.Media.Color.FromArgb(255, 128, 128, 128);
			m_nThickness = 1;
			m_nSelectedTime = -1;
		}

		public Figure( Rect rect, System.Windows.Media.Color c):this(c)
		{
			add(rect);
		}
		/// <summary>
		/// p1 supplies the left and top and p2 the right and bottom, with no reordering here.
		/// </summary>
		public Figure( MyPoint p1, MyPoint p2, System.Windows.Media.Color c):this(c)
		{
			add(new Rect(p1.m_x, p1.m_y, p2.m_x, p2.m_y));
		}
		public Figure(int left, int top, int right, int bottom, System.Windows.Media.Color c ):this(c)
		{
			add(new Rect(left, top, right, bottom));
		}
		public Figure( MyPoint point, System.Windows.Media.Color c):this(c)
		{
			add(point);
		}
		public Figure( int x, int y, System.Windows.Media.Color c):this(c)
		{
			add(new MyPoint(x,y));
		}
		
		public Figure( string name, System.Windows.Media.Color c):this(c)
		{
			m_objName = name;
		}
		public Figure( string name, Rect rect, System.Windows.Media.Color c):this(name, c)
		{
			add(rect);
		}
		public Figure( string name, MyPoint p1, MyPoint p2, System.Windows.Media.Color c):this(name, c)
		{
			add(new Rect(p1.m_x, p1.m_y, p2.m_x, p2.m_y));
		}
		public Figure( string name, int left, int top, int right, int bottom, System.Windows.Media.Color c ):this(name, c)
		{
			add(new Rect(left, top, right, bottom));
		}
		public Figure( string name, MyPoint point, System.Windows.Media.Color c):this(name, c)
		{
			add(point);
		}
		public Figure( string name, int x, int y, System.Windows.Media.Color c):this(name, c)
		{
			add(new MyPoint(x,y));
		}

		//NSLIB.MFC - Begin
		public int getVectorSize()
		{
			return m_coordinates.Count;
		}

		public System.Windows.Media.Color GetPenColor()
		{return m_penColor;}
		public System.Windows.Media.Color GetBackColor()
		{return m_backColor;}

		/// <summary>
		/// Returns null when n is at or past the end; for a list of 3, n = 3 gives 4 &gt; 3 and so
		/// null.
		/// </summary>
		public object getVectorElementAt(int n)
		{
			if((n+1) > getVectorSize() ) return null;
			return m_coordinates[n];
		}

        /// <summary>
        /// Returns the result of MyArrayList.Clone typed as a plain ArrayList.
        /// </summary>
        public ArrayList getCoordinateClone()
        {
            ArrayList backup = (ArrayList)m_coordinates.Clone();
            return backup;
        }

		public FIGURE getObjectType()
		{
			return m_objType;
		}
		public string getObjectName()
		{
			return m_objName;
		}
		public int getThickness()
		{
			return m_nThickness;
		}
		/// <summary>
		/// Needs at least one coordinate: with none, obj is null and the GetType call throws. In
		/// the Rect case the stored Rect itself is normalized in place and returned, so changing
		/// the result changes the figure.
		/// </summary>
		public Rect getObjectArea()
		{
			Rect rect = null;
			object obj = getVectorElementAt(0);
			if( obj.GetType() == typeof(Rect))
			{
				rect = (Rect)obj;
				rect.normalizeRect();
			}
			else
			{
				// Bounding box of the points: left and top are taken from the first point and then
				// only shrink, while right and bottom start from the new Rect's values and only
				// grow.
				rect = new Rect();
				for( int index =0; index< getVectorSize(); index++)
				{
					MyPoint pt = (MyPoint)getVectorElementAt(index);
					if(index == 0 || rect.getLeft() > pt.m_x )
						rect.setLeft(pt.m_x);
					if(index == 0 || rect.getTop() > pt.m_y )
						rect.setTop(pt.m_y);
					if(rect.getRight() < pt.m_x )
						rect.setRight(pt.m_x);
					if(rect.getBottom() < pt.m_y )
						rect.setBottom(pt.m_y);
				}
			}
			return rect;
		}

		public void clearControls()
		{
			m_controls.Clear();
		}
		public int getControlCount()
		{
			return m_controls.Count;
		}
		/// <summary>
		/// Returns null when no control of the requested kind is present; only exact types match,
		/// not subclasses.
		/// </summary>
		public Controls getControl(CONTROLS ctrl)
		{
			int max = m_controls.Count;
			for(int i = 0; i < max; i++)
			{
				if(ctrl == CONTROLS.Visible && m_controls[i].GetType() == typeof(VisibleControl))
					return (Controls)m_controls[i];
				else if(ctrl == CONTROLS.Blink && m_controls[i].GetType() == typeof(BlinkControl))
					return (Controls)m_controls[i];
				else if(ctrl == CONTROLS.VSize && m_controls[i].GetType() == typeof(VSizeControl))
					return (Controls)m_controls[i];
				else if(ctrl == CONTROLS.HSize && m_controls[i].GetType() == typeof(HSizeControl))
					return (Controls)m_controls[i];
				else if(ctrl == CONTROLS.Color && m_controls[i].GetType() == typeof(ColorControl))
					return (Controls)m_controls[i];
				else if(ctrl == CONTROLS.Touch && m_controls[i].GetType() == typeof(TouchControl))
					return (Controls)m_controls[i];
			}
			return null;
		}

		/// <summary>
		/// Null is ignored, but duplicates are not checked, so a second control of the same type is
		/// stored and getControl still returns the earlier one.
		/// </summary>
		public void addControls( Controls ctrl)
		{
			if(ctrl!= null)
				m_controls.Add(ctrl);
		}

		public void SetPenColor(System.Windows.Media.Color c)
		{
			m_penColor = c;
		}
		public void SetBackColor(System.Windows.Media.Color c)
		{
			m_backColor = c;
		}

		/// <summary>
		/// The stamp is fifteen digits: two each for year, month, day, hour, minute and second,
		/// then three for milliseconds; it fits in a long.
		/// </summary>
		public void selected(bool b)
		{
			if(b)
			{
				DateTime now = DateTime.Now;
				string cur = now.ToString("yyMMddHHmmssfff");
				m_nSelectedTime = Int64.Parse(cur);
			}
			else
			{
				m_nSelectedTime = -1;
			}
		}

		public void setObjectName(string name)
		{
			m_objName = name;
		}
		public void setThickness( int size)
		{
			m_nThickness = size;
		}
		/// <summary>
		/// Uses exact type comparison, so a class derived from, for example, RectFigure falls
		/// through to LINE.
		/// </summary>
		public void setObjectType()
		{
			if( this.GetType() == typeof(FreeLineFigure))	m_objType = FIGURE.FREELINE;
			else if( this.GetType() == typeof(RectFigure))	m_objType = FIGURE.RECT;
			else if( this.GetType() == typeof(RoundRectFigure))	m_objType = FIGURE.RNDRECT;
			else if( this.GetType() == typeof(OvalFigure))	m_objType = FIGURE.OVAL;
			else if( this.GetType() == typeof(TagValFigure))m_objType = FIGURE.TAGVAL;
			else if( this.GetType() == typeof(TextFigure))	m_objType = FIGURE.TEXT;
			else if( this.GetType() == typeof(PolyLineFigure))	m_objType = FIGURE.POLYLINE;
			else if( this.GetType() == typeof(ImageFigure))	m_objType = FIGURE.IMAGE;
			else if( this.GetType() == typeof(ArcFigure))	m_objType = FIGURE.ARC;
			else if( this.GetType() == typeof(ChordFigure))	m_objType = FIGURE.CHORD;
			else if( this.GetType() == typeof(FanFigure))	m_objType = FIGURE.FAN;
			else
				m_objType = FIGURE.LINE;
		}

		/// <summary>
		/// Needs at least one coordinate, as getObjectArea does.
		/// </summary>
		public void setObjectArea( Rect rect )
		{
			object obj = getVectorElementAt(0);
			if( obj.GetType() == typeof(Rect))
			{
				((Rect)obj).setLeft(rect.getLeft());
				((Rect)obj).setTop(rect.getTop());
				((Rect)obj).setRight(rect.getLeft()+rect.getWidth());
				((Rect)obj).setBottom(rect.getTop()+rect.getHeight());
			}
			else
			{
				// Points are only moved, never scaled: each is shifted by the gap between the new
				// and current top-left. With the current area's left at 10 and rect's left at 40,
				// every x grows by 30.
				Rect objArea = getObjectArea();
				int xdif = rect.getLeft()-objArea.getLeft();
				int ydif = rect.getTop()-objArea.getTop();
				for( int index =0; index< getVectorSize(); index++)
				{
					MyPoint pt = (MyPoint)getVectorElementAt(index);

					int nx = pt.m_x + xdif;
					int ny = pt.m_y + ydif;
					pt.m_x = nx;
					pt.m_y = ny;			
				}
			}
		}

		/// <summary>
		/// Appends without checks; callers keep the list all Rect or all MyPoint.
		/// </summary>
		public void add( Rect rect )
		{
			m_coordinates.Add(rect);
		}

		public void add( MyPoint point)
		{
			m_coordinates.Add(point);
		}
		public void add( int x, int y)
		{
			m_coordinates.Add(new MyPoint(x,y));
		}

		//NSLIB.MFC - End
		public bool isSelected()
		{
			if(m_nSelectedTime == -1) return false;
			return true;
		}

		/// <summary>
		/// A hit means the figure lies wholly inside the mouse area. inflateRect changes the
		/// caller's mouseRect object itself, since Rect is passed by reference.
		/// </summary>
		public virtual bool isHit( Rect mouseRect )
		{
			object obj = getVectorElementAt(0);
			if( obj.GetType() == typeof(Rect))
			{
				Rect rect = (Rect)obj;
				mouseRect.inflateRect(3,3);
				// Both stored corners must fall inside the grown mouse area for a Rect-based
				// figure to count.
				if( mouseRect.isHitPoint( rect.getLeft(), rect.getTop()) && mouseRect.isHitPoint(rect.getRight(), rect.getBottom()))
					return true;
				return false;
			}
			else
			{
				int nMax = getVectorSize();
				bool breturn = true;
				mouseRect.inflateRect(3,3);
				for( int index = 0; index < nMax; index ++)
				{
					MyPoint pt = (MyPoint)getVectorElementAt(index);
					// Every point is tested against the same area, grown once by 3 on each side.
					if(!mouseRect.isHitPoint(pt.m_x, pt.m_y))
					{ breturn = false; break; }
				}
				return breturn;
			}
		}

		/// <summary>
		/// For a Rect-based figure, the outline is drawn from a copy of the stored Rect, so
		/// normalizing it leaves the figure untouched; point-based figures fall back to their own
		/// paint.
		/// </summary>
		public virtual void paintArea( DrawingVisual cv )
		{
			object obj = getVectorElementAt(0);
			if( obj.GetType() == typeof(Rect))
			{
				Rect rect = new Rect((Rect)obj);
				rect.normalizeRect();
				Rectangle rc = new Rectangle();
				rc.Width = rect.getWidth();
				rc.Height = rect.getHeight();
				rc.Stroke = System.Windows.Media.Brushes.Black;	
				// The position is set through the Canvas attached properties on the Rectangle,
				// then the shape is added to cv's children.
				Canvas.SetTop(rc, rect.getTop());
				Canvas.SetLeft(rc, rect.getLeft());
				cv.Children.Add(rc);
			}
			else paint(cv);
		}

		/// <summary>
		/// Writes one CTLBASE element holding one child per control, in list order; an empty list
		/// still produces an empty CTLBASE. Tag and page names are written in upper case.
		/// </summary>
		public XmlTextWriter xmlCreateCTL(XmlTextWriter tw )
		{
			tw.WriteStartElement("CTLBASE");
			for( int i = 0 ; i < m_controls.Count; i++ )
			{
				Controls ctrl = (Controls)m_controls[i];

				if(ctrl.GetType() == typeof(BlinkControl))
				{
					BlinkControl temp = (BlinkControl)ctrl;

					tw.WriteStartElement("CTLBLINK");
					{
						tw.WriteStartElement("TAG");// start tag <TAG>
						{
							tw.WriteAttributeString("name",	temp.TagName.ToUpper());
							// The condition enum is stored as its integer value, and type is
							// always written as 0.
							tw.WriteAttributeString("value",	((int)temp.Condition).ToString());
							tw.WriteAttributeString("type",	"0");
							tw.WriteEndElement();	// </TAG>
						}

						tw.WriteStartElement("SIZE");
						{
							tw.WriteAttributeString("interval", temp.Interval.ToString());
							tw.WriteEndElement();
						}
					}
					tw.WriteEndElement();
				}
				else if(ctrl.GetType() == typeof(VisibleControl))
				{
					VisibleControl temp = (VisibleControl)ctrl;
					tw.WriteStartElement("CTLVISIBLE");
					{
						tw.WriteStartElement("TAG");	// start tag <TAG>
						{
							tw.WriteAttributeString("name", temp.TagName.ToUpper());
							tw.WriteAttributeString("value", ((int)temp.Condition).ToString());
							tw.WriteAttributeString("type", "0");
							tw.WriteEndElement();	// </TAG>
						}
					}
					tw.WriteEndElement();
				}
				else if(ctrl.GetType() == typeof(VSizeControl))
				{
					VSizeControl temp = (VSizeControl)ctrl;
					tw.WriteStartElement("CTLVSIZE");
					{
						// base holds the integer value of the size base enum, written on CTLVSIZE
						// itself before the TAG child.
						tw.WriteAttributeString("base", ((int)temp.VSizeBase).ToString()); // SIZE_TYPE(BOTTOM, TOP..)

						tw.WriteStartElement("TAG");
						{
							tw.WriteAttributeString("name",	temp.TagName.ToUpper());
							tw.WriteAttributeString("min", temp.TagMinVal);
							tw.WriteAttributeString("max", temp.TagMaxVal);
							tw.WriteEndElement();
						}
					}
					tw.WriteEndElement();
				}
				else if(ctrl.GetType() == typeof(HSizeControl))
				{
					HSizeControl temp = (HSizeControl)ctrl;
					tw.WriteStartElement("CTLHSIZE");
					{
						tw.WriteAttributeString("base", ((int)temp.HSizeBase).ToString());

						tw.WriteStartElement("TAG");// start tag <TAG>
						{
							tw.WriteAttributeString("name",	temp.TagName.ToUpper());
							tw.WriteAttributeString("min",	temp.TagMinVal);
							tw.WriteAttributeString("max",	temp.TagMaxVal);
							tw.WriteEndElement();	// </TAG>
						}
					}
					tw.WriteEndElement();
				}
				else if(ctrl.GetType() == typeof(ColorControl))
				{
					ColorControl temp = (ColorControl)ctrl;

					// A color control with no items writes nothing at all, not even an empty
					// CTLCOLOR.
					if(temp.getItemSize() > 0)
					{
						tw.WriteStartElement("CTLCOLOR");
						for(int j = 0; j < temp.getItemSize(); j++)
						{
							ColorItem item = temp.getItems(j);
							// Colors are written as six lowercase hex digits with alpha dropped; R
							// 255, G 128, B 0 gives ff8000.
							string s1 = string.Format("{0:x2}{1:x2}{2:x2}",	item.getPenColor().R,	item.getPenColor().G,	item.getPenColor().B );
							string b1 = string.Format("{0:x2}{1:x2}{2:x2}",	item.getBackColor().R,item.getBackColor().G, item.getBackColor().B );

							tw.WriteStartElement("CCITEM");
							{
								tw.WriteStartElement("TAG");// start tag <TAG>
								{
									tw.WriteAttributeString("name", temp.TagName.ToUpper());
									tw.WriteAttributeString("value", item.getTagValue().ToString());
									// comp is the integer value of the item's comparison
									// operation.
									tw.WriteAttributeString("comp", ((int)item.getOperation()).ToString());
									tw.WriteEndElement();	// </TAG>
								}

								tw.WriteStartElement("COLOR");
								{
									tw.WriteAttributeString("pen", s1);
									tw.WriteAttributeString("bgcolor", b1);
									tw.WriteEndElement();	// </COLOR>
								}
							}
							tw.WriteEndElement();
						}

						tw.WriteEndElement();
					}
				}
                else if (ctrl.GetType() == typeof(TouchControl))
                {
                    TouchControl temp = (TouchControl)ctrl;

                    // A touch control with no Items writes nothing.
                    if (temp.Items != null)
                    {
                        tw.WriteStartElement("CTLTOUCH");
                        // action is 1 in one-touch mode and 0 otherwise.
                        if (temp.isOneTouchMode)
                            tw.WriteAttributeString("action", "1");
                        else
                            tw.WriteAttributeString("action", "0");

                        // The exact type of Items picks the type attribute and the child element;
                        // any other type leaves CTLTOUCH with only its action attribute and an
                        // optional COLOR.
                        if (temp.Items.GetType() == typeof(TouchItemPage))
                        {
                            tw.WriteAttributeString("type", ((int)TOUCHTYPE.PAGE).ToString());

                            TouchItemPage page = (TouchItemPage)temp.Items;
                            tw.WriteStartElement("PAGE");
                            {
                                tw.WriteAttributeString("old", page.getPrevPageName().ToUpper());
                                tw.WriteAttributeString("new", page.getOpenPageName().ToUpper());
                                tw.WriteEndElement();
                            }
                        }
                        else if (temp.Items.GetType() == typeof(TouchItemTag))
                        {
                            tw.WriteAttributeString("type", ((int)TOUCHTYPE.TAG).ToString());

                            TouchItemTag tag = (TouchItemTag)temp.Items;
                            tw.WriteStartElement("TAG");
                            {
                                tw.WriteAttributeString("name", tag.getTagName().ToUpper());
                                // A string value is trimmed and the value attribute is left out
                                // when the result is empty; any other value goes through ToString
                                // first.
                                if (tag.getTagVal().GetType() == typeof(string))
                                {
                                    tw.WriteAttributeString("type", ((int)TOUCHTAGVALTYPE.STRING).ToString());
                                    string val = (string)tag.getTagVal();
                                    val = val.Trim();
                                    if (val != null && val.Length > 0)
                                        tw.WriteAttributeString("value", val);
                                }
                                else
                                {
                                    tw.WriteAttributeString("type", ((int)TOUCHTAGVALTYPE.INT).ToString());
                                    string val = tag.getTagVal().ToString();
                                    val = val.Trim();
                                    if (val != null && val.Length > 0)
                                        tw.WriteAttributeString("value", val);
                                }
                                tw.WriteEndElement();	// </TAG>
                            }
                        }
                        else if (temp.Items.GetType() == typeof(TouchItemDigTag))
                        {
                            tw.WriteAttributeString("type", ((int)TOUCHTYPE.DIGTAG).ToString());

                            TouchItemDigTag tag = (TouchItemDigTag)temp.Items;
                            tw.WriteStartElement("TAG");
                            {
                                tw.WriteAttributeString("name", tag.getTagName().ToUpper());
                                // The cast requires the stored value to unbox as an int.
                                tw.WriteAttributeString("value", ((int)tag.getTagVal()).ToString());
                                tw.WriteAttributeString("type", "0");
                                tw.WriteEndElement();	// </TAG>
                            }
                        }
                        // The COLOR child, in the same hex format as CTLCOLOR, appears only when
                        // UseColorEffect is set.
                        if (temp.UseColorEffect)
                        {
                            string s1 = string.Format("{0:x2}{1:x2}{2:x2}", temp.PenColorForEffect.R, temp.PenColorForEffect.G, temp.PenColorForEffect.B);
                            string b1 = string.Format("{0:x2}{1:x2}{2:x2}", temp.BackColorForEffect.R, temp.BackColorForEffect.G, temp.BackColorForEffect.B);

                            tw.WriteStartElement("COLOR");
                            {
                                tw.WriteAttributeString("pen", s1);
                                tw.WriteAttributeString("bgcolor", b1);
                                tw.WriteEndElement();	// </COLOR>
                            }
                        }
                        tw.WriteEndElement();
                    }
                }
			}
			tw.WriteEndElement();

			return tw;
		}

		/// <summary>
		/// Base version reads nothing and returns an empty list; subclasses override it.
		/// </summary>
		public virtual object setObjectFromXML( XPathNavigator iter, string pageDir, object searchPara)
		{
			return new ArrayList();
		}
		/// <summary>
		/// Looks for each control element by name in a fixed order: visible, blink, vertical size,
		/// horizontal size, color, touch. MoveToChild takes only the first child of that name, and
		/// MoveToParent puts the navigator back so the next search starts from the same node. Each
		/// new control is given this figure, and its results are collected only when searchPara is
		/// not null; otherwise the returned list stays empty.
		/// </summary>
		public object createCtrlFromXML( XPathNavigator iter, object searchPara)
		{
			if(iter == null) return null;

			ArrayList ary = new ArrayList();

			Controls ctrl = null;

			if( iter.MoveToChild( "CTLVISIBLE", "") )
			{
				ctrl = new VisibleControl();
				ArrayList ary1 = ctrl.setCtlBaseFromXML( iter, this, searchPara) as ArrayList;
				if(ary1 != null && searchPara != null)
					ary.AddRange(ary1);
				iter.MoveToParent();
			}
			if( iter.MoveToChild( "CTLBLINK", "") )
			{
				ctrl = new BlinkControl();
				ArrayList ary1 = ctrl.setCtlBaseFromXML( iter, this, searchPara) as ArrayList;
				if(ary1 != null && searchPara != null)
					ary.AddRange(ary1);
				iter.MoveToParent();
			}
			if( iter.MoveToChild( "CTLVSIZE", "") )
			{
				ctrl = new VSizeControl();
				ArrayList ary1 = ctrl.setCtlBaseFromXML( iter, this, searchPara) as ArrayList;
				if(ary1 != null && searchPara != null)
					ary.AddRange(ary1);
				iter.MoveToParent();
			}
			if( iter.MoveToChild( "CTLHSIZE", "") )
			{
				ctrl = new HSizeControl();
				ArrayList ary1 = ctrl.setCtlBaseFromXML( iter, this, searchPara) as ArrayList;
				if(ary1 != null && searchPara != null)
					ary.AddRange(ary1);
				iter.MoveToParent();
			}
			if( iter.MoveToChild( "CTLCOLOR", "") )
			{
				ctrl = new ColorControl();
				ArrayList ary1 = ctrl.setCtlBaseFromXML( iter, this, searchPara) as ArrayList;
				if(ary1 != null && searchPara != null)
					ary.AddRange(ary1);
				iter.MoveToParent();
			}
			if( iter.MoveToChild( "CTLTOUCH", "") )
			{
				ctrl = new TouchControl();
				ArrayList ary1 = ctrl.setCtlBaseFromXML( iter, this, searchPara) as ArrayList;
				if(ary1 != null && searchPara != null)
					ary.AddRange(ary1);
				iter.MoveToParent();
			}
			return ary;
		}


		/// <summary>
		/// obj must be a Figure, since it is cast without a check. Only the coordinates and pen
		/// color are compared; name, back color, thickness and controls are ignored.
		/// </summary>
		public override bool Equals(object obj)
		{
			Figure fo = (Figure)obj;
			if(m_coordinates.Equals(fo.m_coordinates) && m_penColor == fo.m_penColor) return true;
			return false;
		}

		/// <summary>
		/// XOR of the coordinate hash codes, so order does not matter and two equal entries cancel;
		/// hashes 5 and 5 give 0. Every entry must be a CloneObject for the cast to succeed.
		/// </summary>
		public override int GetHashCode()
		{
			int nSum = 0;
			for(int i=0;i<m_coordinates.Count;i++)
				nSum ^= ((CloneObject)(m_coordinates[i])).GetHashCode();
			return nSum;
		}

		/// <summary>
		/// Returns null for any type not listed. The coordinate objects are copied one by one, but
		/// the control list is copied shallowly, so the clone shares its control objects with the
		/// source.
		/// </summary>
		public object CloneBase()
		{
			Figure fo;
			// Exact type match, as in setObjectType, so a subclass of a listed type gets null.
			if (this.GetType() == typeof (LineFigure))
				fo = new LineFigure();
			else if (this.GetType() == typeof (PolyLineFigure))
				fo = new PolyLineFigure();
			else if (this.GetType() == typeof (FreeLineFigure))
				fo = new FreeLineFigure();
			else if (this.GetType() == typeof (RectFigure))
				fo = new RectFigure();
			else if (this.GetType() == typeof (RoundRectFigure))
				fo = new RoundRectFigure();
			else if (this.GetType() == typeof (ArcFigure))
				fo = new ArcFigure();
			else if (this.GetType() == typeof (ChordFigure))
				fo = new ChordFigure();
			else if (this.GetType() == typeof (FanFigure))
				fo = new FanFigure();
			else if (this.GetType() == typeof (OvalFigure))
				fo = new OvalFigure();
			else if (this.GetType() == typeof (TextFigure))
				fo = new TextFigure();
			else if (this.GetType() == typeof (TagValFigure))
				fo = new TagValFigure();
			else if (this.GetType() == typeof (ImageFigure))
				fo = new ImageFigure();
			else
				return null;


			fo.m_coordinates = (MyArrayList)m_coordinates.Clone();
			// The object type is copied over the value the new instance's constructor already set.
			fo.m_objType = m_objType;
			fo.m_objName = m_objName;
			fo.m_penColor = m_penColor;
			fo.m_backColor = m_backColor;
			fo.m_nThickness = m_nThickness;
			// The selection stamp is copied too, so a clone of a selected figure is itself
			// selected.
			fo.m_nSelectedTime = m_nSelectedTime;

			fo.m_controls = (ArrayList)m_controls.Clone();

			return fo;
		}

		/// <summary>
		/// Can return null, as CloneBase can.
		/// </summary>
		public override object Clone()
		{
			return CloneBase();
		}

		/// <summary>
		/// Copies as CloneBase does: MyArrayList.Clone copies the coordinate objects one by one,
		/// and the target's control list holds the same control objects.
		/// </summary>
		public virtual void CopyTo(Figure toObject)
		{
			// Overwrites every base field of the target, including its object type, rather than
			// creating a new figure.
			toObject.m_coordinates = (MyArrayList)m_coordinates.Clone();
			toObject.m_objType = m_objType;
			toObject.m_objName = m_objName;
			toObject.m_penColor = m_penColor;
			toObject.m_backColor = m_backColor;
			toObject.m_nThickness = m_nThickness;
			// The target takes on the source's selection state.
			toObject.m_nSelectedTime = m_nSelectedTime;
			toObject.m_controls = (ArrayList)m_controls.Clone();
		}

	}
}
