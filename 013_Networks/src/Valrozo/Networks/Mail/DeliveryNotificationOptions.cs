/*
 * Flags: OnSuccess, OnFailure and Delay combine in low bits; Never is a separate high bit.
 */
using System;

namespace Valrozo.Networks.Mail;

[Flags]
public enum DeliveryNotificationOptions
{
	None = 0,
	OnSuccess = 1,
	OnFailure = 2,
	Delay = 4,
	Never = 0x8000000
}
