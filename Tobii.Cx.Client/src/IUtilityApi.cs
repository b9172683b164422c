namespace Tobii.Cx.Client
{
	/// <summary>
	/// Interface for Utility service
	/// </summary>
	public interface IUtilityApi
	{
		string ServerVersion();

		void AddSessionStayAliveApplication(string applicationName, string executablePath);
	}
}
