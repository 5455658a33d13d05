using System;

internal partial class ProxyWrapper : IDisposable, IContextProvider
{
	/// <summary>
	/// Parent context, returned by Owner and GetOwner2, and exposed as an IContextProvider through
	/// GetOwnerProxy.
	/// </summary>
	private OwnerContext owner;

	internal bool disposed;

	/// <summary>
	/// Changed atomically by AddRef and Release; Dispose never reads it.
	/// </summary>
	private int refCount;

	/// <summary>
	/// Next link of the provider chain; every walk below casts it to IContextProvider.
	/// </summary>
	private object target;

	private ProxyWrapper()
	{
	}

	public ProxyWrapper(OwnerContext owner, object sourceObject)
		: this()
	{
		this.owner = owner;
		target = sourceObject;
	}

	[System.Diagnostics.DebuggerStepThrough]
	public virtual int AddRef()
	{
		// Returns the new count, so a first AddRef on a fresh wrapper yields 1.
		return System.Threading.Interlocked.Increment(ref refCount);
	}

	internal void ThrowIfDisposed()
	{
		if (disposed)
		{
			throw new ObjectDisposedException("");
		}
	}

	public virtual void Dispose()
	{
		if (!disposed)
		{
			// OnDisposing runs before disposed is set, so overrides still see the wrapper as live.
			this.OnDisposing();
			disposed = true;
			// Keeps the finalizer from calling Dispose a second time.
			GC.SuppressFinalize(this);
		}
	}

	~ProxyWrapper()
	{
		Dispose();
	}

	public object GetAs(Type type)
	{
		return CastTo(this.target, type);
	}

	public object FindInChain(Type[] types)
	{
		int num = 0;
		// Walks from the target link through each GetTargetProxy until a match or null; a chain
		// deeper than 100 hops throws instead.
		IContextProvider ag = this.GetTargetProxy();
		while (true)
		{
			if (num > 100)
			{
				throw new ArgumentException(Module.Decode("طئ鳝ꔋ\ud8afﰞꜛ셡⒣接ꦧ圩厫㺭氯県ˡ怣\u241dテｧ秩䂫㖭", 10));
			}
			if (ag == null)
			{
				break;
			}
			// Exact runtime type only; subclasses of a listed type are passed over.
			if (Array.IndexOf(types, ag.GetType()) != -1)
			{
				break;
			}
			ag = ag.GetTargetProxy();
			num++;
		}
		return ag;
	}

	internal static object CastTo(object auditObject, Type type)
	{
		return ProxyWrapper.ResolveTarget(auditObject, type, false);
	}

	public object Resolve(Type type, bool allowDerived)
	{
		return ProxyWrapper.ResolveTarget(this.target, type, allowDerived);
	}

	internal static object ResolveTarget(object source, Type type, bool allowDerived)
	{
		if (type == null)
		{
			throw new ArgumentNullException(Module.Decode("\ufeff\ufb32\ufc0f莭鋯आ䟱㱳潵穷㭹笻浽珿㹡æ夃㻅䱇変楋਍㥏", 16));
		}
		int num = 0;
		// A null source returns null at once; a non-provider source fails this cast.
		IContextProvider ag = (IContextProvider)source;
		bool isInterface = type.IsInterface;
		while (true)
		{
			if (num > 100)
			{
				throw new ArgumentException(Module.Decode("⼴廖ឈ肘癚ỜΞﱲﱫ꽢㕼읊㥢塚湷牄泪ക঍ݏޑﭗឫᥭ‫㡭䱯璱ߧῥ怵ઉ╋䱍", 16));
			}
			if (ag == null)
			{
				return ag;
			}
			Type currentType = ag.GetType();
			if (isInterface)
			{
				// Matches by the interface's short name, and allowDerived plays no part here.
				if (currentType.GetInterface(type.Name) != null)
				{
					return ag;
				}
			}
			else
			{
				if (currentType.Equals(type))
				{
					return ag;
				}
				if (allowDerived && currentType.IsSubclassOf(type))
				{
					return ag;
				}
			}
			ag = ag.GetTargetProxy();
			num++;
		}
	}

	public object[] GetTargets(Type[] types)
	{
		int num = 0;
		IContextProvider ag = (IContextProvider)this.target;
		object[] array = new object[types.Length];
		while (true)
		{
			if (num > 100)
			{
				throw new ArgumentException(Module.Decode("旮颰專岲崪拺塼ﾾ뀸꜄橉焋拍틏㹑瞓氕浗瑙Օ睫䥭沯㉱⑳ⅵ㉷∹ぽ㡿㝁㡃ɅαԉՋԍรคส", 14));
			}
			if (ag == null)
			{
				return array;
			}
			// Matches land at their type's index, e.g. types [A,B] over chain a→c→b give [a,b]; a
			// later link of the same type overwrites, and unmatched slots stay null.
			int num2 = Array.IndexOf(types, ag.GetType());
			if (num2 != -1)
			{
				array[num2] = ag;
			}
			ag = ag.GetTargetProxy();
			num++;
		}
	}

	internal virtual void OnDisposing()
	{
	}

	[System.Diagnostics.DebuggerStepThrough]
	public virtual int Release()
	{
		return System.Threading.Interlocked.Decrement(ref refCount);
	}

	internal void SetTarget(object oItem)
	{
		// Unlike the constructor, this setter cannot end the chain with null.
		if (oItem == null)
		{
			throw new ArgumentNullException(Module.Decode("좒址텒卂ʘ㱚ⱜ⡞㝠㝢㙤㍦㑨ၪἬ恮㽰≲↴∶", 15));
		}
		target = oItem;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public OwnerContext GetOwner2()
	{
		return owner;
	}

	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerStepThrough]
	public OwnerContext Owner()
	{
		return owner;
	}

	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerStepThrough]
	public int GetRefCount2()
	{
		// Plain read, not an interlocked one.
		return refCount;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public IContextProvider GetOwnerProxy()
	{
		return this.Owner();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public IContextProvider GetTargetProxy()
	{
		return (IContextProvider)target;
	}
}
