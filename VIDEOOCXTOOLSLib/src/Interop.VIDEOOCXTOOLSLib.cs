/*
 * Lets managed code reach the control's outgoing event connection point. The provider is built
 * from a COM object cast to IConnectionPointContainer. Init then looks up the connection point by
 * the event interface's GUID and starts an empty list for sink helpers, each of which keeps its
 * own advise cookie.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace VIDEOOCXTOOLSLib
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _DVideoOCXToolsEvents_SinkHelper : _DVideoOCXToolsEvents
	{
		/// <summary>
		/// Advise cookie that identifies this sink's connection; the constructor starts it at zero.
		/// </summary>
		public int m_dwCookie;

		internal _DVideoOCXToolsEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class _DVideoOCXToolsEvents_EventProvider : _DVideoOCXToolsEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint ppCP = null;
			Guid riid = new Guid(new byte[16]
			{
				171, 116, 127, 43, 51, 22, 136, 78, 147, 187, 139, 255, 189, 220, 85, 11
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = (IConnectionPoint)ppCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		public _DVideoOCXToolsEvents_EventProvider(object RCWObject)
		{
			// The cast throws InvalidCastException if the object does not implement
			// IConnectionPointContainer.
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWObject;
		}

		public void Dispose()
		{
			GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
