/*
 * Gives typed access to the two bitmaps in the MultiMonitor.Resources manifest resource, sharing
 * one ResourceManager.
 */
namespace MultiMonitor.Properties
{
	/// <summary>
	/// Strongly-typed resource class for Resources.resx (embedded as MultiMonitor.Resources).
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// Created on first access and reused afterwards.
				if (resourceMan == null)
					resourceMan = new global::System.Resources.ResourceManager("MultiMonitor.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static global::System.Drawing.Bitmap FirstSecond
		{
			// No culture is passed, so lookup uses the current UI culture.
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FirstSecond"); }
		}

		internal static global::System.Drawing.Bitmap SecondFirst
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SecondFirst"); }
		}
	}
}
