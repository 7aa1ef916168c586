/*
 * Groups step and response callback delegates with the port and IP address they accompany.
 */
using System;

namespace AlvaVo
{
	public class MyDelegates
	{
		public Action<int, bool> StepReceivedDelegate;

		public StepReceivedDelegate stepProperty { get; set; }

		public string Port { get; set; }

		public string IpAddres { get; set; }

		public ResponseReceivedDelegate responseProperty { get; set; }
	}
}
