/*
 * Implements IAuthentication so that every request succeeds: each Authenticate overload ignores
 * its arguments and marks the instance authenticated, and no domain, log-on or single sign-on is
 * ever required.
 */
#region Using Directives

using System;
using Agilent.Chromatography.DataAnalysis.SharedServices;

#endregion


namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    internal class Authentication : IAuthentication
    {


		#region IAuthentication Members

		 #region Public and Private Properties

		
		public Uri ConnectionUri
        {
            get;
            set;          
		}

        /// <summary>
        /// Starts false and becomes true after any Authenticate call; nothing in this class sets it
        /// back to false.
        /// </summary>
        public bool IsAuthenticated
        {
            get;
            internal set;
        }

        public bool IsDomainRequired
        {
            get { return false; }
        }

        public bool IsLogOnRequired
        {
            get { return false; }
        }

        public bool IsSingleSignOnEnabled
        {
            get { return false; }
        }

		#endregion

		#region Public Methods

		public void Authenticate(string user, string password)
		{
			IsAuthenticated = true;
		}

		public void Authenticate(string user, string domain, string password)
		{
			IsAuthenticated = true;
		}

		public void Authenticate(string token)
		{
			IsAuthenticated = true;
		}

		public void Authenticate()
		{
			IsAuthenticated = true;
		}

		/// <summary>
		/// Returns true for any credentials, null ones included, and leaves IsAuthenticated
		/// unchanged.
		/// </summary>
		public bool CheckAuthentication(string user, string domain, string password)
		{
			return true;
		}


		#endregion

		#endregion
	}
}
