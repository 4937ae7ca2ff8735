/*
 * Handler signature for send-failure events; e.explanation can be replaced.
 */
namespace AxEasy_Email_ActiveX
{
	public delegate void __cEmail_SendFailedEventHandler(object sender, __cEmail_SendFailedEvent e);
}
