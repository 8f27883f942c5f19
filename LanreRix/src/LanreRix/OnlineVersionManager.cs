namespace LanreRix
{
	#region event-handler delegates

	/// <summary>
	/// should update the "current online galdevex11 version" string in the gui
	/// </summary>
	/// <param name="inNewVersion">int parameter to identify the version</param>
	/// <param name="inNewVersionStr">string representation of the version</param>
	public delegate void GetCurrentOnlineGALDEVEX11VersionDelegate(int inNewVersion, string inNewVersionStr);
	#endregion
}
