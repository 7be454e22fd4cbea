/*
 * Builds a settings window with one tab per configuration element that belongs to an installed
 * feature, and lists the validation errors of enabled elements in a bottom panel. The constructor
 * fills the designer controls, reads the installed features, maps element interfaces to panel
 * types and creates the tabs, then loads the first error list. m_ElementPanelTypes and
 * m_IndexedElementTypes are filled together, in the same order as the tabs, so a double-clicked
 * error can be turned into a tab index. OK, Apply, Cancel and window closing all gather the panels
 * with changes and pass them to ApplyChanges. ApplyChanges merges each panel's restart flags and
 * restarts the services only if every panel applied without error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelraNia.Server.ConfigurationLibrary;
using SelraNia.Server.ConfigurationLibrary.ConfigurationElements;
using SelraNia.Server.ConfigurationLibrary.ConfigurationHelpers;
using SelraNia.Server.ConfigurationLibrary.MenuCommandsLogic;
using SelraNia.Server.ConfigurationManager.ConfigurationElementsPanels;

namespace SelraNia.Server.ConfigurationManager
{
	public class ManagementConsole : Form
	{
		/// <summary>
		/// Created in CreateTabControl from the factory's Global element. If that constructor
		/// throws, the error goes to the event log and the field stays unset, so the menu handlers'
		/// catch blocks record the resulting failures.
		/// </summary>
		private IMenuCommands m_CommandsLogic;

		#region Constants

		public const string DefaultTitle = "SelraNia Configuration Management";

		#endregion

		#region Private Members

		/// <summary>
		/// Shared factory; GetElement(interfaceType) returns the element registered for that
		/// interface and is called again whenever a method needs it.
		/// </summary>
		private IConfigurationElementFactory m_Factory = ConfigurationElementFactory.Instance;
		private FeatureInfo featureInfo;
		/// <summary>
		/// Key is the element interface, value is the panel type built for it. Enumeration of this
		/// map decides both tab creation and error collection.
		/// </summary>
		private Dictionary<Type, Type> m_ElementPanelTypes = new Dictionary<Type, Type>();
		/// <summary>
		/// Holds the concrete runtime type of each element, added alongside the map entry, so that
		/// a type's position equals the index of its tab.
		/// </summary>
		private List<Type> m_IndexedElementTypes = new List<Type>();
		/// <summary>
		/// Kept between applies: reused and cleared while still open, and recreated once the user
		/// has closed and disposed it.
		/// </summary>
		private ProgressIndicatorForm indicatorForm;
		/// <summary>
		/// Set just before the form calls Close() itself, so FormClosing skips the unsaved-changes
		/// prompt that the buttons have already handled.
		/// </summary>
		private bool m_ignoreChangesCheck;

		/// <summary>
		/// RootNode and ParentNodeDatabase are also used as image-list keys in InitializeComponent.
		/// </summary>
		public const string RootNode = "SelraNia";
		public const string ParentNodeDatabase = "Database";
		public const string ParentNodeAdministration = "Administration";
		public const string ParentNodeUserSettings = "User Settings";
		public const string ParentNodeAlerting = "Alerting";
		
		public const string ParentNodeDistribution = "Distribution";
		public const string ParentNodeProcessBridge = "ProcessBridge";

		public const string ParentNodeTasks = "Tasks";
		public const string ParentNodeUserIdentity = "User Identity";

		#endregion 

		#region Designer Forms

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private ConfigurationTree configurationTree1;
		private System.Windows.Forms.ImageList images;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem tasksToolStripMenuItem;
		private ErrorsPanel errorsPanel1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuAbout;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.ToolStripStatusLabel lblInstalledFeatures;
		private System.Windows.Forms.ToolStripStatusLabel lblWebServer;
		private System.Windows.Forms.ToolStripStatusLabel lblDistribution;
		private System.Windows.Forms.ToolStripStatusLabel lblProcessBridge;
		private ToolStripStatusLabel lblSpace;
		private Panel panelsButtons;
		private Button btnApply;
		private Button btnOK;
		private Button btnCancel;
		private ToolStripMenuItem openUsersManagerToolStripMenuItem;
		private ToolStripMenuItem openEventLogToolStripMenuItem;
		private ToolStripMenuItem restartIISToolStripMenuItem;
		private ToolStripMenuItem openIISManagerToolStripMenuItem;
		private ToolStripMenuItem openServiceManagerToolStripMenuItem;
		private ToolStripMenuItem encryptToolStripMenuItem;
		private ToolStripMenuItem decryptConfigurationToolStripMenuItem;


		#endregion

		#region Constructors

		/// <summary>
		/// Order matters: the labels must exist before SetFeatureInfo sets their visibility,
		/// featureInfo must be set before CreateElementPanelTypes reads it, and RefreshErrors needs
		/// the filled map. If no feature is installed, construction throws.
		/// </summary>
		public ManagementConsole()
		{
			InitializeComponent();
			
			SetFeatureInfo();
			CreateTabControl();
			RefreshErrors();
		}

		#endregion

		#region Protected Members

		/// <summary>
		/// splitContainer1 is horizontal, so Panel1 is the tab area and Panel2 holds the errors
		/// panel. splitContainer2 holds the tree and is hidden.
		/// </summary>
		protected SplitterPanel TopPanel
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get { return this.splitContainer1.Panel1; }
		}

		protected SplitterPanel BottomPanel
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get { return this.splitContainer1.Panel2; }
		}

		protected SplitterPanel RightPanel
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get { return this.splitContainer2.Panel1; }
		}

		protected SplitterPanel LeftPanel
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get { return this.splitContainer2.Panel2; }
		}
		

		/// <summary>
		/// Enabling the Admin Console item depends on the factory's Global feature info, not on the
		/// featureInfo field. The item starts disabled in the designer.
		/// </summary>
		protected virtual void CreateTabControl()
		{
			RegisterEvents();

			try
			{
				m_CommandsLogic = new MenuCommandsLogic(ConfigurationElementFactory.Instance.Global);
            }
			catch (Exception error)
			{
				EventLog.WriteEntry("ABCM", error.ToString());
			}

			if (ConfigurationElementFactory.Instance.Global.FeatureInfo.WebServerInstalled)
			{
				openUsersManagerToolStripMenuItem.Enabled = true;
			}

			CreateElementPanelTypes();
			CreatePanels();

		}

		/// <summary>
		/// Database and identity panels are added whenever any feature is installed, and the others
		/// only for their own feature. For example, web server only gives three tabs: database,
		/// identity and user settings.
		/// </summary>
		protected virtual void CreateElementPanelTypes()
		{
			if (featureInfo.AnyFeatureInstalled)
			{
				AddElementPanel(typeof(IDatabaseConfigurationElement), typeof(DatabaseConfigurationElementPanel));
				AddElementPanel(typeof(IIdentityConfigurationElement), typeof(IdentityElementPanel));                

				if (featureInfo.WebServerInstalled)
				{
					AddElementPanel(typeof (IUserSettingsConfigurationElement), typeof (UserSettingsConfigurationElementPanel));
				}
				if (featureInfo.DistributionInstalled)
				{
					AddElementPanel(typeof(IDistributionServiceConfigurationElement), typeof(DistributionServiceConfigurationPanel));
				}
				if (featureInfo.ProcessBridgeInstalled)
				{
					AddElementPanel(typeof (IProcessBridgeConfigurationElement), typeof (ProcessBridgeConfigurationPanel));
				}
			}
			else
			{
				throw new Exception("No features are installed.");
			}
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate interface, so each interface can be registered only
		/// once. The element is fetched here only to record its concrete type.
		/// </summary>
		private void AddElementPanel(Type interfaceType, Type panelType)
		{
			m_ElementPanelTypes.Add(interfaceType, panelType);
			m_IndexedElementTypes.Add(m_Factory.GetElement(interfaceType).GetType());
		}

		/// <summary>
		/// i always equals the index of the tab just added, so the placeholder caption "Test" is
		/// replaced with the panel's CategoryName. Each panel type needs a public constructor that
		/// takes the element as its only argument.
		/// </summary>
		protected virtual void CreatePanels()
		{
			int i = 0;

			foreach (var pair in m_ElementPanelTypes)
			{
				var configurationElement = m_Factory.GetElement(pair.Key);
				var panel = (ConfigurationElementPanel)Activator.CreateInstance(pair.Value, configurationElement);
				// Every edit in a panel re-runs RefreshErrors, which keeps the error list and the
				// status count current.
				panel.Changed += panel_Changed;

				//create tab page
				var tabPage = new TabPage("Test");
				tabPage.Controls.Add(panel);
				tabControl1.TabPages.Add(tabPage);
				tabControl1.TabPages[i].Text = panel.CategoryName;
				i++;
			}
		}

		

		#endregion

		#region Private Methods

		private void SetFeatureInfo()
		{
			featureInfo = new FeatureInfo();
			lblWebServer.Visible = featureInfo.WebServerInstalled;
			lblDistribution.Visible = featureInfo.DistributionInstalled;
			lblProcessBridge.Visible = featureInfo.ProcessBridgeInstalled;
		}


		private List<ConfigurationElementPanel> GetChangedPanels()
		{
			var changedPanels = new List<ConfigurationElementPanel>();

			foreach (TabPage tabPage in tabControl1.TabPages)
			{
				// Relies on CreatePanels putting the panel as the only control on each tab. Any
				// other first control would make this cast throw.
				var panel = (ConfigurationElementPanel)tabPage.Controls[0];
				if (panel.HasChanges)
				{
					changedPanels.Add(panel);
				}
			}

			return changedPanels;
		}



		private DialogResult PromptChanges()
		{
			// Yes means apply, No means discard and close, and Cancel means stay open. The callers
			// check for exactly these results.
			return MessageBox.Show(
				"Changes have been made. Do you want to apply and restart the services?",
				"Apply Changes",
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1);
		}

		private DialogResult PromptErrors()
		{
			return MessageBox.Show(
				"There are configuration errors. Do you want to close anyway?",
				"Configuration Errors",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Re-reads every element from the factory and skips disabled ones, so their errors neither
		/// show nor count. For example, three messages give "3 Errors" followed by 20 spaces, and
		/// the label is hidden when the count is zero.
		/// </summary>
		private void RefreshErrors()
		{
			var messages = new List<ErrorsPanel.ErrorMessage>();

			foreach (var pair in m_ElementPanelTypes)
			{
				var configurationElement = m_Factory.GetElement(pair.Key);
				
				if (configurationElement.Enabled)
				{
					foreach (var message in configurationElement.ErrorMessages)
					{
						messages.Add(new ErrorsPanel.ErrorMessage(configurationElement, message));	
					}
				}
			}
			
			errorsPanel1.Messages = messages;
			lblStatus.Text = string.Format("{0} Errors{1}", messages.Count, new string(' ', 20) );
			lblStatus.Visible = messages.Count > 0;

		}

		private string GetVersion()
		{
			// Reads FileVersion from the assembly file on disk, not the assembly version
			// attribute.
			return FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).FileVersion;
		}
        
		private void RegisterEvents()
		{
			this.errorsPanel1.ErrorMessageDoubleClicked += errorsPanel1_ErrorMessageDoubleClicked;
		}

		



		/// <summary>
		/// e.Cancel is set to true when a panel or the restart fails, which tells OK and
		/// FormClosing not to close. Errors caught by the outer handler go to Program.HandleError
		/// and leave e.Cancel as it was.
		/// </summary>
		private void ApplyChanges(List<ConfigurationElementPanel> panels, CancelEventArgs e)
		{

			#region update progress indicator

			if (indicatorForm == null || indicatorForm.IsDisposed)
			{
				indicatorForm = new ProgressIndicatorForm();
				indicatorForm.Show();
			}
			else
			{
				indicatorForm.Clear();
				indicatorForm.Show();
				indicatorForm.BringToFront();				
			}

			#endregion

			try
			{

				// Restart flags are only collected here; nothing restarts until every panel has
				// applied.
				var restartElementHelper = new RestartElementHelper();
				restartElementHelper.UpdateProgress += indicatorForm.UpdateStatus;

				var result = new ApplyResult(false, false, false);
				bool applyError = false;

				// Panels are applied one at a time. The first exception stops the loop, and panels
				// applied before it keep their changes. Application.DoEvents lets the progress
				// form repaint between these synchronous steps.
				foreach (var panel in panels)
				{
					try
					{
						indicatorForm.UpdateStatus(panel.NodeName, UpdateType.Apply, null);
						Application.DoEvents();

						result = panel.Apply();
						// A null result means the panel needs no restart; its Finish is still reported.
						if (result == null)
						{
							result = new ApplyResult(false, false, false);
						}

						if (result.Restart.WebServer)
						{
							restartElementHelper.PendingRestarts.WebServer = true;
						}

						// A distribution restart also marks the calculations service, so that both
						// restart together.
						if (result.Restart.Distribution)
						{
							restartElementHelper.PendingRestarts.Distribution = true;
							restartElementHelper.PendingRestarts.CalculationsService = true;
						}

						if (result.Restart.ProcessBridge)
						{
							restartElementHelper.PendingRestarts.ProcessBridge = true;
						}

						indicatorForm.UpdateStatus(panel.NodeName, UpdateType.Finish, null);
						Application.DoEvents();
					}
					catch (Exception panelError)
					{
						indicatorForm.UpdateStatus(panel.NodeName, UpdateType.Error, panelError.Message );
						Application.DoEvents();

						applyError = true;
						e.Cancel = true;
						break;
					}
				}

				try
				{
					// Runs only when no panel failed. The restart helper reports its own progress
					// through the UpdateProgress handler attached above.
					if (!applyError)
					{
						restartElementHelper.FeaturesRestart();
						indicatorForm.UpdateStatus("All feartures", UpdateType.Start, null);
					}
				}
				catch (Exception restartError)
				{
					indicatorForm.UpdateStatus(string.Empty, UpdateType.Error, restartError.Message);
					Application.DoEvents();
					e.Cancel = true;
				}


			}
			catch (Exception error)
			{
				Program.HandleError(error, "Apply failed");
			}
		}

		private void panel_Changed(object sender, EventArgs e)
		{
			RefreshErrors();
		}

		private int FindCurrentPanelIndex(Type elementType)
		{
			return m_IndexedElementTypes.IndexOf(elementType);
		}


		/// <summary>
		/// For example, (2, 5) gives "SelraNia Configuration Management - 2/5".
		/// </summary>
		private void SetFormTitle(int current, int total)
		{
			this.Text = string.Format("{0} - {1}/{2}", DefaultTitle, current, total);
		}
		#endregion

		#region EventHandlers

		private void errorsPanel1_ErrorMessageDoubleClicked(object sender, ErrorsPanel.ErrorMessageEventArgs e)
		{
			// Looks up the error's element by its runtime type among the types recorded by
			// AddElementPanel, which yields the matching tab index.
			tabControl1.SelectedIndex = FindCurrentPanelIndex(e.ConfigurationElement.GetType());
		}

		private void menuAbout_Click(object sender, EventArgs e)
		{
			var version = GetVersion();

			MessageBox.Show(String.Format("SelraNia Configuration Management. Version {0}", version));
		}


		/// <summary>
		/// Applies changes without asking and closes only if ApplyChanges did not set Cancel. With
		/// no changes it closes at once.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				var changedPanels = GetChangedPanels();

				if (changedPanels.Count > 0)
				{
					var arg = new CancelEventArgs(false);
					ApplyChanges(changedPanels, arg);

					//Closing
					if (!arg.Cancel)
					{
						m_ignoreChangesCheck = true;
						Close();
					}
				}
				else
				{
					//Closing
					m_ignoreChangesCheck = true;
					Close();
				}
			}
			catch (Exception error)
			{
				Program.HandleError(error, "Apply failed");
			}
		}

		/// <summary>
		/// Yes applies but keeps the window open, No closes and discards the changes, and Cancel
		/// does nothing. With no changes Close runs without the flag, so FormClosing checks again,
		/// finds no changes and lets the form close.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				var changedPanels = GetChangedPanels();

				if (changedPanels.Count > 0)
				{
					var result = PromptChanges();

					if (result == DialogResult.Yes)
					{
						ApplyChanges(changedPanels, new CancelEventArgs());
					}
					else if (result != DialogResult.Cancel) //Closing
					{
						m_ignoreChangesCheck = true;
						Close();
					}
				}
				else
				{
					Close();
				}
			}
			catch (Exception error)
			{
				Program.HandleError(error, "Apply failed");
			}
		}

		/// <summary>
		/// Applies the changed panels and always leaves the form open. Panels with no changes are
		/// not touched.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			try
			{
				var changedPanels = GetChangedPanels();

				if (changedPanels.Count > 0)
				{
					var arg = new CancelEventArgs(false);
					ApplyChanges(changedPanels, arg);
				}
			}
			catch (Exception error)
			{
				Program.HandleError(error, "Apply failed");
			}
		}

		/// <summary>
		/// A Yes answer applies the changes and then always cancels the close, overriding whatever
		/// ApplyChanges set, so the window stays open. Only a No answer lets closing go ahead with
		/// pending changes.
		/// </summary>
		private void ManagementConsole_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				if (m_ignoreChangesCheck)
				{
					return;
				}

				var changedPanels = GetChangedPanels();

				if (changedPanels.Count > 0)
				{
					var result = PromptChanges();

					if (result == DialogResult.Yes)
					{
						ApplyChanges(changedPanels, e);
						e.Cancel = true;
					}

					if (result == DialogResult.Cancel)
					{
						e.Cancel = true;
					}					
				}
			}
			catch (Exception error)
			{
				Program.HandleError(error, "Apply failed");
			}
		}
      
        /// <summary>
        /// The menu handlers below each delegate to m_CommandsLogic and write any exception to the
        /// event log as an Error entry under the source "ABCM".
        /// </summary>
        private void openUsersManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_CommandsLogic.OpenAdminConsole();
            }
            catch (Exception error)
            {
                EventLog.WriteEntry("ABCM", error.ToString(), EventLogEntryType.Error);
            }
		}

		private void openServiceManagerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				m_CommandsLogic.OpenServicesManager();
			}
			catch (Exception error)
			{
				EventLog.WriteEntry("ABCM", error.ToString(), EventLogEntryType.Error);
			}
		}

		private void openEventLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_CommandsLogic.OpenEventLog();
            }
            catch (Exception error)
            {
                EventLog.WriteEntry("ABCM", error.ToString(), EventLogEntryType.Error);
            }
        }

        private void restartIISToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_CommandsLogic.RestartIis();
            }
            catch (Exception error)
            {
                EventLog.WriteEntry("ABCM", error.ToString(), EventLogEntryType.Error);
            }
        }

        private void encryptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_CommandsLogic.EncryptConfiguration();
            }
            catch (Exception error)
            {
                EventLog.WriteEntry("ABCM", error.ToString(), EventLogEntryType.Error);
            }
        }
        
        private void decryptConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_CommandsLogic.DecryptConfiguration();
            }
            catch (Exception error)
            {
                EventLog.WriteEntry("ABCM", error.ToString(), EventLogEntryType.Error);
            }
        }

        private void openIISManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_CommandsLogic.OpenIisManager();
            }
            catch (Exception error)
            {
                EventLog.WriteEntry("ABCM", error.ToString(), EventLogEntryType.Error);
            }
        }
		private void ManagementConsole_Load(object sender, EventArgs e)
		{
            //can't start IIS Manager on 64bit os
            openIISManagerToolStripMenuItem.Enabled = !Program.IsWOW64Application();
            
        }

        #endregion

        #region Designer Generated Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created components such as the image list. The tab
            // panels belong to the form's control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagementConsole));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.configurationTree1 = new SelraNia.Server.ConfigurationManager.ConfigurationTree();
			this.images = new System.Windows.Forms.ImageList(this.components);
			this.errorsPanel1 = new SelraNia.Server.ConfigurationManager.ErrorsPanel();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.tasksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openUsersManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openEventLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restartIISToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openIISManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openServiceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.encryptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.decryptConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblSpace = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblInstalledFeatures = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblWebServer = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblDistribution = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblProcessBridge = new System.Windows.Forms.ToolStripStatusLabel();
			this.panelsButtons = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.panelsButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.Location = new System.Drawing.Point(0, 24);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.splitContainer1.Panel1MinSize = 420;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.errorsPanel1);
			this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.splitContainer1.Size = new System.Drawing.Size(858, 566);
			this.splitContainer1.SplitterDistance = 429;
			this.splitContainer1.SplitterWidth = 1;
			this.splitContainer1.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(858, 429);
			this.tabControl1.TabIndex = 1;
			// 
			// splitContainer2
			// 
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.IsSplitterFixed = true;
			this.splitContainer2.Location = new System.Drawing.Point(643, 341);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.configurationTree1);
			this.splitContainer2.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.splitContainer2.Panel1MinSize = 0;
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.splitContainer2.Size = new System.Drawing.Size(49, 36);
			this.splitContainer2.SplitterDistance = 0;
			this.splitContainer2.SplitterWidth = 1;
			this.splitContainer2.TabIndex = 0;
			this.splitContainer2.Visible = false;
			// 
			// configurationTree1
			// 
			this.configurationTree1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.configurationTree1.ImageList = this.images;
			this.configurationTree1.Location = new System.Drawing.Point(0, 0);
			this.configurationTree1.Name = "configurationTree1";
			this.configurationTree1.Size = new System.Drawing.Size(0, 36);
			this.configurationTree1.TabIndex = 0;
			// 
			// images
			// 
			this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
			this.images.TransparentColor = System.Drawing.Color.Transparent;
			this.images.Images.SetKeyName(0, ManagementConsole.ParentNodeDatabase);
			this.images.Images.SetKeyName(1, "Server");
			this.images.Images.SetKeyName(2, "Mail");
			this.images.Images.SetKeyName(3, "Key");
			this.images.Images.SetKeyName(4, "Tools");
			this.images.Images.SetKeyName(5, "Task");
			this.images.Images.SetKeyName(6, ManagementConsole.RootNode);
			this.images.Images.SetKeyName(7, "SelraNiaCM");
			this.images.Images.SetKeyName(8, "Mail2");
			this.images.Images.SetKeyName(9, "Admin");
			// 
			// errorsPanel1
			// 
			this.errorsPanel1.BackColor = System.Drawing.Color.White;
			this.errorsPanel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.errorsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.errorsPanel1.Location = new System.Drawing.Point(0, 0);
			this.errorsPanel1.Name = "errorsPanel1";
			this.errorsPanel1.Padding = new System.Windows.Forms.Padding(3);
			this.errorsPanel1.Size = new System.Drawing.Size(858, 136);
			this.errorsPanel1.TabIndex = 0;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tasksToolStripMenuItem,
            this.aboutToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(858, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// tasksToolStripMenuItem
			// 
			this.tasksToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openUsersManagerToolStripMenuItem,
            this.openEventLogToolStripMenuItem,
            this.restartIISToolStripMenuItem,
            this.openIISManagerToolStripMenuItem,
            this.openServiceManagerToolStripMenuItem,
            this.encryptToolStripMenuItem,
            this.decryptConfigurationToolStripMenuItem});
			this.tasksToolStripMenuItem.Name = "tasksToolStripMenuItem";
			this.tasksToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			this.tasksToolStripMenuItem.Text = "&Tasks";
			// 
			// openUsersManagerToolStripMenuItem
			// 
			this.openUsersManagerToolStripMenuItem.Enabled = false;
			this.openUsersManagerToolStripMenuItem.Name = "openUsersManagerToolStripMenuItem";
			this.openUsersManagerToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
			this.openUsersManagerToolStripMenuItem.Text = "Open Admin Console";
			this.openUsersManagerToolStripMenuItem.Click += new System.EventHandler(this.openUsersManagerToolStripMenuItem_Click);
			// 
			// openEventLogToolStripMenuItem
			// 
			this.openEventLogToolStripMenuItem.Name = "openEventLogToolStripMenuItem";
			this.openEventLogToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
			this.openEventLogToolStripMenuItem.Text = "Open Event Log";
			this.openEventLogToolStripMenuItem.Click += new System.EventHandler(this.openEventLogToolStripMenuItem_Click);
			// 
			// restartIISToolStripMenuItem
			// 
			this.restartIISToolStripMenuItem.Name = "restartIISToolStripMenuItem";
			this.restartIISToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
			this.restartIISToolStripMenuItem.Text = "Restart IIS";
			this.restartIISToolStripMenuItem.Click += new System.EventHandler(this.restartIISToolStripMenuItem_Click);
			// 
			// openIISManagerToolStripMenuItem
			// 
			this.openIISManagerToolStripMenuItem.Name = "openIISManagerToolStripMenuItem";
			this.openIISManagerToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
			this.openIISManagerToolStripMenuItem.Text = "Open IIS Manager";
			this.openIISManagerToolStripMenuItem.Click += new System.EventHandler(this.openIISManagerToolStripMenuItem_Click);
			// 
			// openServiceManagerToolStripMenuItem
			// 
			this.openServiceManagerToolStripMenuItem.Name = "openServiceManagerToolStripMenuItem";
			this.openServiceManagerToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
			this.openServiceManagerToolStripMenuItem.Text = "Open Services Manager";
			this.openServiceManagerToolStripMenuItem.Click += new System.EventHandler(this.openServiceManagerToolStripMenuItem_Click);
			// 
			// encryptToolStripMenuItem
			// 
			this.encryptToolStripMenuItem.Name = "encryptToolStripMenuItem";
			this.encryptToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
			this.encryptToolStripMenuItem.Text = "Encrypt Configuration";
			this.encryptToolStripMenuItem.Click += new System.EventHandler(this.encryptToolStripMenuItem_Click);
			// 
			// decryptConfigurationToolStripMenuItem
			// 
			this.decryptConfigurationToolStripMenuItem.Name = "decryptConfigurationToolStripMenuItem";
			this.decryptConfigurationToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
			this.decryptConfigurationToolStripMenuItem.Text = "Decrypt Configuration";
			this.decryptConfigurationToolStripMenuItem.Click += new System.EventHandler(this.decryptConfigurationToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAbout});
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.aboutToolStripMenuItem.Text = "&Help";
			// 
			// menuAbout
			// 
			this.menuAbout.Name = "menuAbout";
			this.menuAbout.Size = new System.Drawing.Size(107, 22);
			this.menuAbout.Text = "&About";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblSpace,
            this.lblInstalledFeatures,
            this.lblWebServer,
            this.lblDistribution,
            this.lblProcessBridge});
			this.statusStrip1.Location = new System.Drawing.Point(0, 590);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(858, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "stStatus";
			// 
			// lblStatus
			// 
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(47, 17);
			this.lblStatus.Text = "[Status]";
			// 
			// lblSpace
			// 
			this.lblSpace.Name = "lblSpace";
			this.lblSpace.Size = new System.Drawing.Size(424, 17);
			this.lblSpace.Spring = true;
			this.lblSpace.Text = " ";
			// 
			// lblInstalledFeatures
			// 
			this.lblInstalledFeatures.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblInstalledFeatures.Name = "lblInstalledFeatures";
			this.lblInstalledFeatures.Size = new System.Drawing.Size(113, 17);
			this.lblInstalledFeatures.Text = "Installed Features:";
			// 
			// lblWebServer
			// 
			this.lblWebServer.ForeColor = System.Drawing.Color.Blue;
			this.lblWebServer.Name = "lblWebServer";
			this.lblWebServer.Size = new System.Drawing.Size(66, 17);
			this.lblWebServer.Text = "Web Server";
			// 
			// lblDistribution
			// 
			this.lblDistribution.ForeColor = System.Drawing.Color.Green;
			this.lblDistribution.Name = "lblDistribution";
			this.lblDistribution.Size = new System.Drawing.Size(109, 17);
			this.lblDistribution.Text = "Distribution Service";
			// 
			// lblProcessBridge
			// 
			this.lblProcessBridge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblProcessBridge.Name = "lblProcessBridge";
			this.lblProcessBridge.Size = new System.Drawing.Size(84, 17);
			this.lblProcessBridge.Text = "Process Bridge";
			// 
			// panelsButtons
			// 
			this.panelsButtons.Controls.Add(this.btnOK);
			this.panelsButtons.Controls.Add(this.btnCancel);
			this.panelsButtons.Controls.Add(this.btnApply);
			this.panelsButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelsButtons.Location = new System.Drawing.Point(0, 555);
			this.panelsButtons.Name = "panelsButtons";
			this.panelsButtons.Size = new System.Drawing.Size(858, 35);
			this.panelsButtons.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(609, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(690, 9);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.Location = new System.Drawing.Point(771, 9);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// ManagementConsole
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(858, 612);
			this.Controls.Add(this.panelsButtons);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(700, 580);
			this.Name = "ManagementConsole";
			this.Text = "SelraNia Configuration Management";
			this.Load += new System.EventHandler(this.ManagementConsole_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManagementConsole_FormClosing);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.panelsButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
