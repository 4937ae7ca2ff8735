/*
 * Handler signature for status events; handlers may replace e.status.
 */
namespace AxEasy_Email_ActiveX
{
	public delegate void __cEmail_StatusEventHandler(object sender, __cEmail_StatusEvent e);
}
