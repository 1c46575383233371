/*
 * TileWorld is value 0, so unset SceneType fields hold it.
 */
namespace com.torvinex.wolf.config {
	public enum SceneType {
		TileWorld
	}
}
