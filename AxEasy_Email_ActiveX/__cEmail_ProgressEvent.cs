/*
 * Carries a progress percentage to handlers, which may overwrite it.
 */
namespace AxEasy_Email_ActiveX
{
	public class __cEmail_ProgressEvent {
	public int percentComplete;
	public __cEmail_ProgressEvent(int percentComplete) {
		this.percentComplete = percentComplete;
	}
	}
}
