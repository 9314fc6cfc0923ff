/*
 * Declares a result interface that exposes a status, and a callback that receives such results.
 */
using UnityEngine;
 
namespace Com.Google.Android.Gms.Common.Api

{
	public interface ResultCallback<R>
		where R:Result
	{
		void onResult(R arg_Result_1);
	}

	public interface Result
	{
		Status getStatus();
	}
}
