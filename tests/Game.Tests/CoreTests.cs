/*
 * Drives the alert and event managers of a booted game directly, then checks the host's screen
 * text and a counting receiver. Started boots, lets 15 seconds pass and returns the live
 * ControlMgr. The alert test expects a second message box to wait behind the first until it
 * closes. The event test expects a destroyed receiver to get nothing.
 */
using UnityEngine;
using Xunit;

public class CoreTests
{
	/// <summary>Counts the callbacks and events it gets.</summary>
	public class Receiver : MonoBehaviour, EventHandler
	{
		public int Calls;
		public int Events;

		/// <summary>
		/// Reached only through its name: the alert test passes "Done" as the callback, so a rename
		/// leaves Calls at 0.
		/// </summary>
		void Done()
		{
			Calls++;
		}

		public void HandleEventMsg(EM_GAMEEVENT EventId, object Parameter1, object Parameter2)
		{
			Events++;
		}
	}

	static ControlMgr Started(out Program host)
	{
		host = StartTests.Boot();
		host.Execute("wait 15");
		return Object.FindObjectOfType<ControlMgr>();
	}

	[Fact]
	public void AlertOpensByStyleClosesWithItsValueAndCallsBackByName()
	{
		Program host;
		ControlMgr control = Started(out host);
		Receiver receiver = new GameObject("Receiver").AddComponent<Receiver>();
		control.m_AlertMgr.F_ShowAlert(EM_AlertStyle.MessageBox, "Title^Body text", receiver.gameObject, "Done");
		control.m_AlertMgr.F_ShowAlert(EM_AlertStyle.MessageBox, "Second^Waiting text");
		string screen = host.Execute("wait 0.1");
		Assert.Contains("Body text", screen);
		Assert.DoesNotContain("Waiting text", screen);

		host.Execute("click MessageBox_pre.OnClickClose");
		screen = host.Execute("wait 0.1");
		host.Server.Stop();
		Assert.Equal(1, receiver.Calls);
		Assert.Equal(EM_AlertRetVal.Cancel, control.m_AlertMgr.V_getLastAlertRetVal);
		Assert.DoesNotContain("Body text", screen);
		Assert.Contains("Waiting text", screen);
	}

	[Fact]
	public void EventReachesRegisteredHandlersButNotDestroyedOnes()
	{
		Program host;
		ControlMgr control = Started(out host);
		host.Server.Stop();
		Receiver live = new GameObject("Live").AddComponent<Receiver>();
		Receiver gone = new GameObject("Gone").AddComponent<Receiver>();
		control.m_EventMgr.F_RegisterEvent(EM_GAMEEVENT.CheckPay, live);
		control.m_EventMgr.F_RegisterEvent(EM_GAMEEVENT.CheckPay, gone);
		// Unity defers Object.Destroy, so the engine is stepped once before sending to have the
		// object really gone.
		Object.Destroy(gone.gameObject);
		Engine.Step();

		control.m_EventMgr.SendEvent(EM_GAMEEVENT.CheckPay);
		Assert.Equal(1, live.Events);
		Assert.Equal(0, gone.Events);
	}
}
