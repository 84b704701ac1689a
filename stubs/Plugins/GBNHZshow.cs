// Stand-in for the GBNHZshow ad component: an ad service, not rebuilt. Show prints that an ad
// would show and shows none.
using System;
using UnityEngine;

public class GBNHZshow : MonoBehaviour
{
	public int shown;

	public void Show()
	{
		shown++;
		Console.WriteLine("Ad: an ad would show here");
	}
}
