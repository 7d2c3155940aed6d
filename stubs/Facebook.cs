// Stand-in for Facebook's SDK: not Facebook. It holds only the session flag that the game reads.
namespace Facebook.Unity {

	public static class FB {
		// No session unless one is set, as a device that kept a login would have.
		public static bool IsLoggedIn { get; set; }
	}
}
