namespace com.torvinex.rpc.userservice {
	/// <summary>
	/// The credentials of a recovered account.
	/// </summary>
	public class RespRecoverLogin {
		public string cinta;
	}
}
