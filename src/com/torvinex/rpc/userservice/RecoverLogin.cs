using System;
using System.Collections;
using System.Text.Json;
using UnityEngine;

namespace com.torvinex.rpc.userservice {
	/// <summary>
	/// Asks the game server for the credentials that a recovery code stands for.
	/// </summary>
	public class RecoverLogin {
		readonly string code;

		public RecoverLogin(string code) {
			this.code = code;
		}

		// The answer has no credentials for an unknown code or a failed request.
		public IEnumerator ExecuteTask(Action<BaseResp> callback) {
			return Session.Instance.Network.Get("/recover?code=" + WWW.EscapeURL(code), text => {
				BaseResp resp = new BaseResp();
				JsonElement cinta;
				if (text != null) {
					using (JsonDocument answer = JsonDocument.Parse(text)) {
						if (answer.RootElement.TryGetProperty("cinta", out cinta)) {
							resp.respRecoverLogin = new RespRecoverLogin { cinta = cinta.GetString() };
						}
					}
				}
				callback(resp);
			});
		}
	}
}
