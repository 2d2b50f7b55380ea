/*
 * Acts as a trigger sensor on an AI car that reports obstacles by setting one flag on the car's
 * AICarScript, chosen by this object's name. Road, AI and sensor colliders and parts of the same
 * car are ignored. obstacles counts how many qualifying colliders are inside the trigger, so
 * overlapping walls keep the flag raised until the last one leaves.
 */
using UnityEngine;

public class SensorSR : MonoBehaviour
{
	public AICarScript aicarscript;
	int obstacles;

	void Start()
	{
		// The car script is taken from the root of the hierarchy, so this sensor must sit under
		// the car's root object.
		aicarscript = transform.root.GetComponent<AICarScript>();
	}

	void OnTriggerEnter(Collider other)
	{
		
		//Detects for wall
		if(!other.gameObject.CompareTag("road") && !other.gameObject.CompareTag("AI") && !other.gameObject.CompareTag("sensor") && transform.root.transform != other.transform.root.transform)
		{
			// The count goes up even when the name matches none of the branches, so it stays
			// balanced with the decrement on exit.
			obstacles++;
			if (gameObject.name == "BRSensor") 
			{
				aicarscript.isBreakFront = true;
			} 
			else if (gameObject.name == "FSRSensor") 
			{
				aicarscript.isfrontSTRTsensor = true;
			} 
			else if (gameObject.name == "FSLSensor") 
			{
				aicarscript.isfrontSTLtsensor = true;
			} 
			else if (gameObject.name == "FARSensor") 
			{
				aicarscript.isfrontstRTANsensor = true;
			} 
			else if (gameObject.name == "FALSensor") 
			{
				aicarscript.isfrontstLFANsensor = true;
			} 
			else if (gameObject.name == "RSSensor") 
			{
				aicarscript.isrightside = true;
			} 
			else if (gameObject.name == "LSLSensor") 
			{
				aicarscript.isLestside = true;
			}
			else if (gameObject.name == "FMLSensor") 
			{
				aicarscript.isFrontMidSensor = true;
			}

		}
	}

	/// <summary>
	/// Uses the same filter as OnTriggerEnter so that each flag it raised is cleared here, once the
	/// sensor has left every obstacle it entered.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if(!other.gameObject.CompareTag("road") && !other.gameObject.CompareTag("AI") && !other.gameObject.CompareTag("sensor") && transform.root.transform != other.transform.root.transform)
		{
			// With two walls entered the count is 2. Leaving one leaves 1 and returns with the
			// flag still set; leaving the second reaches 0 and clears it.
			if(--obstacles>0)
				return;
			if (gameObject.name == "BRSensor") 
			{
				aicarscript.isBreakFront = false;
			} 
			else if (gameObject.name == "FSRSensor") 
			{
				aicarscript.isfrontSTRTsensor = false;
			} 
			else if (gameObject.name == "FSLSensor") 
			{
				aicarscript.isfrontSTLtsensor = false;
			} 
			else if (gameObject.name == "FARSensor") 
			{
				aicarscript.isfrontstRTANsensor = false;
			} 
			else if (gameObject.name == "FALSensor") 
			{
				aicarscript.isfrontstLFANsensor = false;
			} 
			else if (gameObject.name == "RSSensor") 
			{
				aicarscript.isrightside = false;
			} 
			else if (gameObject.name == "LSLSensor") 
			{
				aicarscript.isLestside = false;
			}
			else if (gameObject.name == "FMLSensor") 
			{
				aicarscript.isFrontMidSensor = false;
			}

		}


	}
}
