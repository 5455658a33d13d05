/// <summary>
/// Explicit values 0 to 3; DeveloperEnterprise is zero and the field default.
/// </summary>
internal enum SubscriptionType
{
	DeveloperEnterprise = 0,
	Evaluation = 1,
	SiteEnterprise = 2,
	SiteOEM = 3
}
