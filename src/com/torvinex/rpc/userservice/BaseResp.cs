namespace com.torvinex.rpc.userservice {
	/// <summary>
	/// A user service answer; the part for the call made is set.
	/// </summary>
	public class BaseResp {
		public RespRecoverLogin respRecoverLogin;
	}
}
