/*
 * Handler signature for progress events; e holds the changeable percentage.
 */
namespace AxEasy_Email_ActiveX
{
	public delegate void __cEmail_ProgressEventHandler(object sender, __cEmail_ProgressEvent e);
}
