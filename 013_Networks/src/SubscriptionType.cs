/// <summary>
/// Explicit values 0 to 3; Default is zero and the field default.
/// </summary>
internal enum SubscriptionType
{
	Default = 0,
	Custom = 1,
	Extended = 2,
	Legacy = 3
}
