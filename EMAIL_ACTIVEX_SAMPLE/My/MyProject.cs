namespace EMAIL_ACTIVEX_SAMPLE.My
{
	internal static class MyProject
	{
		internal static class Forms
		{
			private static EMAIL_ACTIVEX_SAMPLE.frmMain m_frmMain;

			/// <summary>
			/// The form's default instance: made on first use, and anew once the old one is disposed.
			/// </summary>
			public static EMAIL_ACTIVEX_SAMPLE.frmMain frmMain
			{
				get
				{
					if ((m_frmMain == null) || m_frmMain.IsDisposed)
					{
						m_frmMain = new EMAIL_ACTIVEX_SAMPLE.frmMain();
					}

					return m_frmMain;
				}
			}
		}
	}
}
