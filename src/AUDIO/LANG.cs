/*
 * Enumerates the language options UA, RU, EN and AUTO.
 */
using System.Xml.Serialization;


using UnityEngine;

namespace AUDIO
{
	public enum LANG{
		UA,
		RU,
		EN,
		AUTO
	};	
}
