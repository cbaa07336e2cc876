/*
 * Serializable record of a user: login, full name, email, dealership and active flag.
 */
using System;

namespace Tortatia.MoMoney {
	[Serializable]
	public class UserDescription {
		public bool Active;
		public string Dealership;
		public string EMail;
		public string FullName;
		public string UserName;
	}
}
