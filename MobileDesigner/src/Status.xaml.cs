/*
 * A user control shows the project path and pointer coordinates through static methods that write
 * into the most recently constructed instance, and MyPoint is a cloneable integer pair compared by
 * value.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using NSSharedEdit;

namespace MobileDesigner
{
    /// <summary>
    /// Status.xaml 的交互逻辑
    /// </summary>
    public partial class Status : System.Windows.Controls.UserControl
    {
        //当前类的实例
        private static Status instance = null;

        public Status()
        {
            InitializeComponent();

            // A Status must be constructed before Update or ShowLocation runs, since both write
            // through this static field.
            instance = this;
        }
        public static void Update()
        {
            ModuleProject mp = ModuleProject.getInstance();
            string dir = (string)mp.moduleCommand(0, null);
            string name = (string)mp.moduleCommand(1, null);
            // Both strings must be non-null and non-empty; otherwise the localized prompt replaces
            // the path.
            if (dir != null && dir != "" && name != null && name != "")
                instance.statusMsg.Text = string.Format("{0}{1}", dir, name);
            else
                instance.statusMsg.Text = ResourceClass.rcManager.GetString("MSG_INPUT_PROJECT_PATH");
        }
        public static void ShowLocation(int x, int y)
        {
            // For example, (12, 5) displays "x=12, y=5".
            string str = string.Format("x={0}, y={1}", x, y);
            instance.locationMsg.Text = str;
        }        
    }
    public class MyPoint : NSCommon.CloneObject
    {
        public int m_x;
        public int m_y;
        public MyPoint(int x, int y)
        {
            m_x = x;
            m_y = y;
        }
        public override System.Object Clone()
        {
            return new MyPoint(m_x, m_y);
        }
        public override bool Equals(System.Object obj)
        {
            MyPoint p = obj as MyPoint;
            // Any non-MyPoint argument becomes null here, so it compares unequal.
            if (p != null && m_x == p.m_x && m_y == p.m_y)
                return true;
            else
                return false;
        }
        public override int GetHashCode()
        {
            // Overflow wraps instead of throwing; for example, (1, 2) gives 397 ^ 2 = 399, and
            // equal points always hash alike.
            return unchecked((m_x * 397) ^ m_y);
        }
    }
}
