/// <summary>
/// A building in a world; the world's renderer and simulation that own it are not part of this build.
/// </summary>
public class EntityBuilding {}
