/*
 * Resolves and caches the local host's IP addresses and domain suffix, and classifies exceptions
 * too severe to handle. The address list is computed once under a lazily created lock, then served
 * from a static field to every later caller.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;

internal sealed class LocalNetwork
{
	private static IPAddress[] cachedAddresses;

	private static object syncRoot;

	internal static string DomainSuffix;

	internal static bool IsCriticalException(Exception exception)
	{
		if (exception == null)
		{
			return false;
		}
		// Out-of-memory, stack overflow and thread abort count as critical; any other exception,
		// or null, does not.
		if (exception is OutOfMemoryException || exception is StackOverflowException)
		{
			return true;
		}
		return exception is ThreadAbortException;
	}

	[SpecialName]
	private static object GetSyncRoot()
	{
		if (syncRoot == null)
		{
			// Publishes a lock object only if none exists yet, so racing threads all end up
			// locking the same instance.
			Interlocked.CompareExchange(ref syncRoot, new object(), null);
		}
		return syncRoot;
	}

	[SpecialName]
	internal static IPAddress[] GetLocalAddresses()
	{
		IPAddress[] addresses = cachedAddresses;
		if (addresses != null)
		{
			return addresses;
		}
		lock (GetSyncRoot())
		{
			// Rechecks inside the lock so a thread that waited while another filled the cache
			// returns that result instead of resolving again.
			addresses = cachedAddresses;
			if (addresses != null)
			{
				return addresses;
			}
			List<IPAddress> list = new List<IPAddress>();
			try
			{
				IPHostEntry hostEntry = Dns.GetHostByName(Dns.GetHostName());
				if (hostEntry != null)
				{
					if (hostEntry.HostName != null)
					{
						int dotIndex = hostEntry.HostName.IndexOf('.');
						if (dotIndex != -1)
						{
							// Keeps the leading dot: a host name "pc.corp.local" gives
							// ".corp.local"; a name without a dot leaves the suffix unchanged.
							DomainSuffix = hostEntry.HostName.Substring(dotIndex);
						}
					}
					IPAddress[] addressList = hostEntry.AddressList;
					if (addressList != null)
					{
						for (int i = 0; i < addressList.Length; i++)
						{
							list.Add(addressList[i]);
						}
					}
				}
			}
			catch
			{
			}
			// Any resolution error is swallowed, so an empty array can be cached and then returned
			// on every later call without retrying.
			addresses = new IPAddress[list.Count];
			int index = 0;
			foreach (IPAddress address in list)
			{
				addresses[index] = address;
				index++;
			}
			cachedAddresses = addresses;
			return addresses;
		}
	}

	public LocalNetwork()
		: base()
	{
	}
}
