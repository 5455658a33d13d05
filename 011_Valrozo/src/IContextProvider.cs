/// <summary>
/// A provider that returns two further providers through GetOwnerProxy and GetTargetProxy.
/// </summary>
internal interface IContextProvider
{
	IContextProvider GetOwnerProxy();
	IContextProvider GetTargetProxy();
}
