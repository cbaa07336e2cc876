/*
 * Holds one user's account data as public fields, filled from the server's GetUserInfos response
 * or passed in directly. Features and Permissions are comma-separated strings, checked one whole
 * entry at a time.
 */
using System;
using System.Collections.Generic;

namespace Tortatia.MoClient
{
	/// <summary>
	/// Description of user.
	/// </summary>
	public class UserInfos
	{
		public string User;
		public string Fullname;
		public string EMail;
		public string Group;
		public string Country;
		public string State;
		public string DiscountLevel;
        public bool MoDraw;
        public bool MoFreight;
        public bool MoManager;
        public bool MoPricing;
        public bool GSA;
        public bool AccessAllCountries;
        public bool Administrator;
        public bool UnlimitedCarriageLength;
		public string Features;
		public string Permissions;

		public string GetCountry()
		{
			return this.Country;
		}

		public string GetState()
		{
			return this.State;
		}

		public string GetDiscountLevel()
		{
			return this.DiscountLevel;
		}

		/// <summary>
		/// Splits Features on commas and looks for an entry equal to the argument, case-sensitive.
		/// </summary>
		public bool HasFeature(string feature)
		{
			return GetItems(Features).Contains(feature);
		}

		public bool HasPermission(string permission)
		{
			return GetItems(this.Permissions).Contains(permission);
		}

        /// <summary>
        /// Returns an empty list for null or empty input. Entries are not trimmed, so "A, B" yields
        /// " B" and HasPermission("B") is false.
        /// </summary>
        private static IList<string> GetItems(string items)
		{
			if (string.IsNullOrEmpty(items))
				return new List<string>();
			var parts= items.Split(',');
			var list= new List<string>(parts.Length);
			list.AddRange(parts);
			return list;
		}
	}
}
