// Namespaces of the game that the files import without using anything from them.
namespace com.torvinex.wolf.json_parsing {}
namespace Wolf {}
namespace com.torvinex.wolf.client.assets {}
namespace com.torvinex.transition {}
namespace com.torvinex.wolf.comms {}
namespace com.torvinex.wolf.controller.data {}
namespace com.torvinex.wolf.util {}
namespace SpaceEvents {}
namespace com.torvinex.wolf.commands {}
