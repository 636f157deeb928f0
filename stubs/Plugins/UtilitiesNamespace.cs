/*
 * Stand-in for the automation host's utility library: its namespace, which plug-in files import
 * but take nothing from. Only the projects whose files import it compile this file, since the
 * namespace would hide the plug-ins' own Utilities classes from the rest.
 */
namespace BelveNex.Utilities { }
