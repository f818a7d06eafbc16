/*
 * Reads craft recipes from the Resources text asset Data/CraftData in stages spread over frames.
 * Each line holds a result type followed by tab-separated pairs of ingredient type and count.
 */
using UnityEngine;

public class DataLoader : MonoBehaviour {

	public CraftingRecipe[] recipes;

	string[] strLines;
	string[] strLine;

	int k;

	int t;
	bool b;
	void Awake () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The loading stages at k = 10, 50, 100 and 200 start only after t has counted past 10.
		if(!b) {
			t++;
			if(t > 10) {
				b = true;
			}
		}
		if(b) {
			k++;
			if(k == 10) {
				TextAsset data = Resources.Load("Data/CraftData") as TextAsset;
				strLines = data.text.Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
				recipes = new CraftingRecipe[strLines.Length];
				for(int i = 0; i < recipes.Length; i++) {
					strLine = strLines[i].Split('\t');
				}
			}

			if(k == 50) {
				for(int i = 0; i < strLines.Length; i++) {
					strLine = strLines[i].Split('\t');
					// A line of 5 fields, a result plus two pairs, gives (5 - 1) / 2 = 2
					// ingredients.
					recipes[i].ingredients = new CraftingIngredient[(strLine.Length - 1) / 2];
				}
			}

			if(k == 100) {
				for(int i = 0; i < strLines.Length; i++) {
					strLine = strLines[i].Split('\t');
					recipes[i].result = (ItemType)System.Enum.Parse(typeof(ItemType), strLine[0]);
				}
			}

			if(k == 200) {
				for(int i = 0; i < strLines.Length; i++) {
					strLine = strLines[i].Split('\t');
					for(int j = 0; j < (strLine.Length - 1) / 2; j++) {
						// Pair j sits in fields 2j+1 for the type and 2j+2 for the count.
						// Enum.Parse and int.Parse throw on text that doesn't match.
						recipes[i].ingredients[j].type = (ItemType)System.Enum.Parse(typeof(ItemType), strLine[j*2 + 1]);
						recipes[i].ingredients[j].count = int.Parse(strLine[j*2 + 2]);
					}
				}
			}
		}
	}
}
