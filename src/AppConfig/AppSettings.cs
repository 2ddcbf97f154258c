/*
 * AppSettings stores main-window geometry as user-scoped settings.
 */
namespace AppConfig
{
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	internal sealed class AppSettings : global::System.Configuration.ApplicationSettingsBase
	{

		/// <summary>
		/// Synchronized wraps the single shared instance so settings access is thread-safe.
		/// </summary>
		private static AppSettings defaultInstance = ((AppSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new AppSettings())));

		/// <summary>
		/// Every caller gets the same instance, so changes made through it are visible
		/// application-wide. They are persisted only when Save is called on it.
		/// </summary>
		public static AppSettings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		/// <summary>
		/// Holds the size of the client area last time the mainform was closed.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("600, 500")]
		public global::System.Drawing.Size ClientSize
		{
			get
			{
				// The value comes from the user's saved settings, or from the "600, 500" default
				// converted to a Size when nothing is saved.
				return ((global::System.Drawing.Size)(this["ClientSize"]));
			}
			set
			{
				this["ClientSize"] = value;
			}
		}

		/// <summary>
		/// Holds the most recent position of the mainform object.
		/// </summary>
		[global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::System.Drawing.Point FormLocation
		{
			get
			{
				// The value is unboxed from the settings store, whose default is the point 100,
				// 100.
				return ((global::System.Drawing.Point)(this["FormLocation"]));
			}
			set
			{
				this["FormLocation"] = value;
			}
		}

		/// <summary>
		/// Holds the most recent size of the mainform object.
		/// </summary>
		[global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::System.Drawing.Point FormSize
		{
			get
			{
				// This setting is stored as a Point, not a Size, so a width and height are held in
				// X and Y.
				return ((global::System.Drawing.Point)(this["FormSize"]));
			}
			set
			{
				this["FormSize"] = value;
			}
		}

		/// <summary>
		/// Holds the state of the mainform.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Normal")]
		public global::System.Windows.Forms.FormWindowState MyState
		{
			get
			{
				// With nothing saved, the "Normal" default string is converted to
				// FormWindowState.Normal.
				return ((global::System.Windows.Forms.FormWindowState)(this["MyState"]));
			}
			set
			{
				this["MyState"] = value;
			}
		}

		/// <summary>
		/// Holds the size of the mainform desktop.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("900, 600")]
		public global::System.Drawing.Size MySize
		{
			get
			{
				// The value falls back to the "900, 600" default when nothing has been saved for
				// this user.
				return ((global::System.Drawing.Size)(this["MySize"]));
			}
			set
			{
				this["MySize"] = value;
			}
		}

		/// <summary>
		/// Holds the location of the mainform.
		/// </summary>
		[global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::System.Drawing.Point MyLoc
		{
			get
			{
				// The value falls back to the point 100, 100 when nothing has been saved for this
				// user.
				return ((global::System.Drawing.Point)(this["MyLoc"]));
			}
			set
			{
				this["MyLoc"] = value;
			}
		}
	}
}
