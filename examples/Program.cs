// The host's part and no more: the in-memory host loads the plugin, opens and closes a user
// session, and unloads the plugin. What it prints is the host log.
using Resto.Front.Api;

var host = new InMemoryHost();
host.Install();

var plugin = new Plugin.EntryPoint();
var cashier = new Entity("Cashier");
host.OpenUserSession(cashier);
host.CloseUserSession(cashier);
plugin.Dispose();
