/*
 * Sorts GameObjects in place by their names parsed as integers, using a simple exchange sort, and
 * returns the same array.
 */
using UnityEngine;

public class SortingGO_Script : MonoBehaviour {
	
	public SortingGO_Script(){
	}

	public static GameObject[] SortArray(GameObject[] arrToSort) {		
		
		for(int i = 0; i < arrToSort.Length; i++){
			for(int j = i+1; j < arrToSort.Length; j++){		
				if(int.Parse(arrToSort[i].name) > int.Parse(arrToSort[j].name)){
					GameObject tmp = arrToSort[i];
					arrToSort[i] = arrToSort[j];
					arrToSort[j] = tmp;					
				}
			}
		}			
		return arrToSort;
	}
}
