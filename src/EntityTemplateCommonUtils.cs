/*
 * Returns a template's tags, or an empty array when it has none.
 */
using com.torvinex.wolf.config;

public static class EntityTemplateCommonUtils {
	public static string[] GetTags(BuildingTemplate template) {
		return template.tags ?? new string[0];
	}
}
