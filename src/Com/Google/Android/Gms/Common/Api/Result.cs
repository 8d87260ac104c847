/*
 * Declares result types that expose a Status, and callbacks that receive such results.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Common.Api {
	public interface Result {
		Status getStatus();
	}
	
	public interface ResultCallback<R> where R : Result {
		void onResult(R arg_Result_1);
		
		
	}
}
