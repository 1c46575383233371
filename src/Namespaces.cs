// Namespaces of the game that the files import without using anything from them.
namespace com.torvinex.wolf.json_parsing {}
namespace Wolf {}
namespace com.torvinex.wolf.commands {}
