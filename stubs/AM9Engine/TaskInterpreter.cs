/*
 * Stand-in for the automation product's task interpreter, a host program that is not here. It is
 * only the event source: one connection point for IAM9TaskInterpreterEvents, which keeps each
 * advised sink under its own cookie until it is unadvised, and Raise, which calls an event on
 * every sink advised at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Interop.AM9Engine;

namespace AM9Engine
{
	public class TaskInterpreter : IConnectionPointContainer, IConnectionPoint
	{
		const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
		const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);

		readonly SortedDictionary<int, IAM9TaskInterpreterEvents> sinks = new SortedDictionary<int, IAM9TaskInterpreterEvents>();
		int lastCookie;

		public int SinkCount { get { lock (sinks) return sinks.Count; } }

		public void Raise(Action<IAM9TaskInterpreterEvents> call)
		{
			IAM9TaskInterpreterEvents[] advised;
			lock (sinks) advised = sinks.Values.ToArray();
			foreach (IAM9TaskInterpreterEvents sink in advised)
				call(sink);
		}

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != typeof(IAM9TaskInterpreterEvents).GUID)
				throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
			ppCP = this;
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			pIID = typeof(IAM9TaskInterpreterEvents).GUID;
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			ppCPC = this;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			IAM9TaskInterpreterEvents sink = pUnkSink as IAM9TaskInterpreterEvents;
			if (sink == null)
				throw new COMException("The sink does not implement the event interface", CONNECT_E_CANNOTCONNECT);
			lock (sinks)
			{
				pdwCookie = ++lastCookie;
				sinks.Add(pdwCookie, sink);
			}
		}

		public void Unadvise(int dwCookie)
		{
			lock (sinks)
				if (!sinks.Remove(dwCookie))
					throw new COMException("No connection under cookie " + dwCookie, CONNECT_E_NOCONNECTION);
		}

		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new NotImplementedException();
		}
	}
}
