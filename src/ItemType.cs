/// <summary>
/// Item kinds, whose int values index PlayerData.items; RecipeList picks a recipe set, and the two
/// structs describe a recipe.
/// </summary>
public enum ItemType {
	Fists,
	Wood,
	Stone,
	BFloor,
	BWall,
	BWallWW,
	BWallWD,
	BStair,
	BTable,
	BTableW,
	BTableA,
	BTableB,
	BTableM,
	BTableS,
	BBed,
	BBox,
	BRoof,
	BMetalTrap
}

public enum RecipeList {
	Main,
	Workbench
}

public struct CraftingIngredient {
	public ItemType type;
	public int count;
}

public struct CraftingRecipe {
	public ItemType result;
	public CraftingIngredient[] ingredients;
}
