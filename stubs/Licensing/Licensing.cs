/*
 * Stand-in for the maker's licensing library and its licence server, which can't be had here.
 * It always refuses: no licence is ever registered, active or pro, and no key is made or accepted.
 * Only the members the program calls are here. The types sit in the global namespace, so
 * MainForm's unqualified LicenseManager finds this one before System.ComponentModel's.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// One licence as the program declares it; every check answers no.
/// </summary>
public class LicenseInfo
{
	private string m_sName;
	private string m_sProductName;
	private string m_sVersion;
	private bool m_bIsTrial;

	/// <summary>
	/// The key, language file and the two further strings are kept by the real library; the
	/// stand-in takes them and uses none.
	/// </summary>
	public LicenseInfo(string name, string productName, string version, string key, string languageFile, string data, bool isTrial, string extra)
	{
		m_sName = name;
		m_sProductName = productName;
		m_sVersion = version;
		m_bIsTrial = isTrial;
	}

	public bool IsRegistered()
	{
		return false;
	}

	public bool IsActive()
	{
		return false;
	}

	public bool IsProVersionEnabled()
	{
		return false;
	}

	public string GetRegistrationName()
	{
		return string.Format("{0} ({1} {2}), not registered", m_sName, m_sProductName, m_sVersion);
	}

	public int GetDaysUntilTrialExpires()
	{
		return 0;
	}

	public string GetLicenseRequestNumber()
	{
		return "";
	}

	public string GetActivationCodeStraight()
	{
		return "";
	}

	public string GetRegistrationNumber()
	{
		return "";
	}
}

/// <summary>
/// Library-wide licence settings and the folder where licences would be kept.
/// </summary>
public static class LicenseManager
{
	public static string productCode = "";
	public static string serialSequenceCode = "";

	public static string GetLicensePathFolderName()
	{
		return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Licenses");
	}
}

/// <summary>
/// Shows a licence's name and that it is not registered; it offers no way to register.
/// </summary>
public class LicenseDialog : Form
{
	private Label labelLicense = new Label();
	private Button buttonOK = new Button();
	private string m_sProductName = "";

	public LicenseDialog()
	{
		Text = "License";
		ClientSize = new Size(360, 110);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		StartPosition = FormStartPosition.CenterParent;
		labelLicense.SetBounds(12, 12, 336, 56);
		buttonOK.SetBounds(273, 76, 75, 23);
		buttonOK.Text = "OK";
		buttonOK.DialogResult = DialogResult.OK;
		AcceptButton = buttonOK;
		Controls.Add(labelLicense);
		Controls.Add(buttonOK);
	}

	public void SetProductName(string productName)
	{
		m_sProductName = productName;
	}

	public void SetLicense(LicenseInfo license)
	{
		labelLicense.Text = string.Format("{0}{1}{2}{1}This copy is not registered.", m_sProductName, Environment.NewLine, license.GetRegistrationName());
	}
}

/// <summary>
/// Reminds of the days left in a trial.
/// </summary>
public class TrialReminderForm : Form
{
	public TrialReminderForm(string applicationName, int daysLeft)
	{
		Text = applicationName;
		ClientSize = new Size(300, 60);
		Label label = new Label();
		label.SetBounds(12, 12, 276, 36);
		label.Text = string.Format("{0} days left in the trial of {1}.", daysLeft, applicationName);
		Controls.Add(label);
	}
}
