// Stand-in for the PowerUI HTML interface plugin: twelve scripts import its namespace and use nothing from it.
namespace PowerUI { }
