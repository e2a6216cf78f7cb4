namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties
{


	/// <summary>Strongly typed resource class.</summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		/// <summary>Returns the cached ResourceManager instance used by this class.</summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources", typeof(global::DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		public static global::System.Drawing.Bitmap CompareVersions
		{
			get
			{
				object obj = ResourceManager.GetObject("CompareVersions", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap Event
		{
			get
			{
				object obj = ResourceManager.GetObject("Event", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap Excel
		{
			get
			{
				object obj = ResourceManager.GetObject("Excel", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap FolderClosed
		{
			get
			{
				object obj = ResourceManager.GetObject("FolderClosed", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap InfoBubble
		{
			get
			{
				object obj = ResourceManager.GetObject("InfoBubble", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap LedGreen
		{
			get
			{
				object obj = ResourceManager.GetObject("LedGreen", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap LedRed
		{
			get
			{
				object obj = ResourceManager.GetObject("LedRed", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap LedYellow
		{
			get
			{
				object obj = ResourceManager.GetObject("LedYellow", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static string ModuleDescription
		{
			get
			{
				return ResourceManager.GetString("ModuleDescription", resourceCulture);
			}
		}

		public static string ModuleName
		{
			get
			{
				return ResourceManager.GetString("ModuleName", resourceCulture);
			}
		}

		public static global::System.Drawing.Bitmap PEC
		{
			get
			{
				object obj = ResourceManager.GetObject("PEC", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap Refresh
		{
			get
			{
				object obj = ResourceManager.GetObject("Refresh", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap Save
		{
			get
			{
				object obj = ResourceManager.GetObject("Save", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static string SettingsTitle
		{
			get
			{
				return ResourceManager.GetString("SettingsTitle", resourceCulture);
			}
		}

		public static global::System.Drawing.Bitmap Snapshot
		{
			get
			{
				object obj = ResourceManager.GetObject("Snapshot", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap SnapshotRead
		{
			get
			{
				object obj = ResourceManager.GetObject("SnapshotRead", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap SnapshotSave
		{
			get
			{
				object obj = ResourceManager.GetObject("SnapshotSave", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static string Title
		{
			get
			{
				return ResourceManager.GetString("Title", resourceCulture);
			}
		}

		public static global::System.Drawing.Bitmap UndoSmall
		{
			get
			{
				object obj = ResourceManager.GetObject("UndoSmall", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap View_DataPoints
		{
			get
			{
				object obj = ResourceManager.GetObject("View_DataPoints", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap View_Standard
		{
			get
			{
				object obj = ResourceManager.GetObject("View_Standard", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		public static global::System.Drawing.Bitmap View_Tree
		{
			get
			{
				object obj = ResourceManager.GetObject("View_Tree", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
	}
}
