/*
 * Registers this client's macro commands on its command processor. Each call binds a command name
 * to a handler method and, for most commands, to a list of argument object types. There are four
 * kinds of call. AddCommand takes a fixed four-slot PARAMS list plus a dialog style. AddCommandEx
 * takes two counts and an explicit Type array. AddOldStyleCommand takes no type list at all.
 * AddOverloadedCommandInstance adds a second handler under a name that is already registered.
 * Every call passes the same cpClient, so all of these registrations belong to that one client.
 */
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using CommandProcessorEx;
using System;

namespace DORMEREX
{
	public partial class CommandProcessorEx : IDisposable
	{
		/// <summary>
		/// Keeps no state of its own. Everything it registers goes to the processor reached through
		/// the cpClient argument, and that client is also handed to each registration.
		/// </summary>
		static void RegisterCommands(CCpClient cpClient)
		{
			// Read once into a local so that every registration below targets the same processor
			// object.
			CommandProcessor defaultCP = cpClient.CP;
			// Explicit-type form: after the handler come two counts, then a Type array that gives
			// the object type of each argument position in order. In every AddCommandEx call here,
			// the second count equals the array length (6 here, 5 for GETREGVALUE, 9 for INPUT6, 8
			// for SELECTFILE). The first count is 0 except for the two registry setters, where it
			// is 3. A null is passed just before cpClient in each of these calls.
			defaultCP.AddCommandEx("ALERT", corecp_command_alert, 0, 6, new Type[]
			{
				typeof( OBJ_STRING ),
				typeof( OBJ_SCALAR ),
				typeof( OBJ_VARNAMECLASS ),
				typeof( OBJ_SCALAR ),
				typeof( OBJ_STRING ),
				typeof( OBJ_SCALAR )
			}, null, cpClient);
			// Fixed form: PARAMS always fills four slots, and null marks an unused slot, so BYE
			// with four nulls declares no argument types. Every AddCommand call in this method
			// passes cpCSShowDialog as its style.
			defaultCP.AddCommand("BYE", corecp_command_bye, CommandProcessor.PARAMS(null, null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			// Old-style form, which gives no type list. CLOSE, INPUT, OPENANSI, OPEN, OPENUNI,
			// PRINT and SPRINT are the only commands registered this way here.
			defaultCP.AddOldStyleCommand("CLOSE", corecp_command_close, null, cpClient);
			// Six positions, the first being OBJ_STRINGARRAY. COMBOBOX and INPUT6 are the only
			// commands here that declare that type.
			defaultCP.AddCommandEx("COMBOBOX", corecp_command_combobox, 0, 6, new Type[]
			{
				typeof( OBJ_STRINGARRAY ),
				typeof( OBJ_VARNAMECLASS ),
				typeof( OBJ_SCALAR ),
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_VARNAMECLASS )
			}, null, cpClient);
			defaultCP.AddCommand("COMMANDS", corecp_command_commands, CommandProcessor.PARAMS(null, null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("COPY", corecp_command_copy, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_VARNAMECLASS), null), cpClient, CPCommandStyle.cpCSShowDialog);
			// CPBYE binds the same handler as BYE with the same empty PARAMS, so the two names are
			// aliases. A change to corecp_command_bye affects both.
			defaultCP.AddCommand("CPBYE", corecp_command_bye, CommandProcessor.PARAMS(null, null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("CPSHOWWIN", corecp_command_cpshowwin, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("CPTITLE", corecp_command_cptitle, CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("DDEADVISE", corecp_command_ddeadvise, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_STRING), typeof(OBJ_STRING), null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("DDEEXECUTE", corecp_command_ddeexecute, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_STRING), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("DDEPOKE", corecp_command_ddepoke, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_STRING), typeof(OBJ_STRING), null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("DDEREQUEST", corecp_command_dderequest, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_STRING), typeof(OBJ_VARNAMECLASS), null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("DDETERMINATE", corecp_command_ddeterminate, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("DELETE", corecp_command_delete, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_VARNAMECLASS), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			// Takes a variable-name position followed by two scalars. SDIM and STRDIM below take
			// the same first two types but only two slots.
			defaultCP.AddCommand("DIM", corecp_command_dim, CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("DOSRUN", corecp_command_dosrun, CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("ECHO", corecp_command_echo, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("ECHOMODE", corecp_command_echomode, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("FILESIZE", corecp_command_filesize, CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("GETPROPERTY", corecp_command_getproperty, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_VARNAMECLASS), null), cpClient, CPCommandStyle.cpCSShowDialog);
			// GETREGVALUE has a single five-position signature. SETREGVALUE and SETMSDREGVALUE
			// further down each get a second, overloaded handler.
			defaultCP.AddCommandEx("GETREGVALUE", corecp_command_getregvalue, 0, 5, new Type[]
			{
				typeof( OBJ_SCALAR ),
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_VARNAMECLASS ),
				typeof( OBJ_SCALAR )
			}, null, cpClient);
			defaultCP.AddCommand("GETWINDOWID", corecp_command_getwindowid, CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			// PARAMS offers only four slots, and this is the only AddCommand that fills all four
			// with OBJ_VARNAMECLASS. Every command here that declares more than four argument
			// types is registered through AddCommandEx instead.
			defaultCP.AddCommand("GETWINLOC", corecp_command_getwinloc, CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), typeof(OBJ_VARNAMECLASS), typeof(OBJ_VARNAMECLASS),typeof(OBJ_VARNAMECLASS)), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("HELP", corecp_command_help, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_STRING), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			// INPUT is old-style with no type list. The separately named INPUT6 below has its own
			// handler and nine typed positions, so changing one does not change the other.
			defaultCP.AddOldStyleCommand("INPUT", corecp_command_input, null, cpClient);
			// At nine types this is the longest list in the method, and its second count of 9
			// matches that length.
			defaultCP.AddCommandEx("INPUT6", corecp_command_input6, 0, 9, new Type[]
			{
				typeof( OBJ_SCALAR ),
				typeof( OBJ_SCALAR ),
				typeof( OBJ_STRING ),
				typeof( OBJ_STRINGARRAY ),
				typeof( OBJ_STRINGARRAY ),
				typeof( OBJ_VARNAMECLASS ),
				typeof( OBJ_SCALAR ),
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING )
			}, null, cpClient);
			defaultCP.AddCommand("FOREGROUND", corecp_command_foreground, CommandProcessor.PARAMS(null, null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("LOADMETHPANEL", corecp_command_loadmethpanel, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_SCALAR), typeof(OBJ_STRING), null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MDIARRANGE", corecp_command_mdiarrange, CommandProcessor.PARAMS(null, null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MDICASCADE", corecp_command_mdicascade, CommandProcessor.PARAMS(null, null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MDITILE", corecp_command_mditile, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MENUBEG", corecp_command_menubeg, CommandProcessor.PARAMS(null, null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			// The first position is OBJ_MENU, a type that only MENUCHG and MENUSHW declare here.
			defaultCP.AddCommandEx("MENUCHG", corecp_command_menuchg, 0, 6, new Type[]
			{
				typeof( OBJ_MENU ),
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING )
			}, null, cpClient);
			// MENUCMD and MENUCMDFN both use all four PARAMS slots and agree on their first three
			// string types. They differ only in the last slot: MENUCMD takes a variable name,
			// MENUCMDFN a string.
			defaultCP.AddCommand("MENUCMD", corecp_command_menucmd, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_VARNAMECLASS)), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MENUCMDFN", corecp_command_menucmdfn, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_STRING)), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MENUEND", corecp_command_menuend, CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MENUEXEC", corecp_command_menuexec, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MENUHLP", corecp_command_menuhlp, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MENUMDI", corecp_command_menumdi, CommandProcessor.PARAMS(null, null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MENUNEW", corecp_command_menunew, CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MENUSEP", corecp_command_menusep, CommandProcessor.PARAMS(null, null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MENUSHW", corecp_command_menushw, CommandProcessor.PARAMS(typeof(OBJ_MENU), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MENUSTP", corecp_command_menustp, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MENUVAR", corecp_command_menuvar, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_STRING), null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("MKDIR", corecp_command_mkdir, CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddOldStyleCommand("OPENANSI", corecp_command_openansi, null, cpClient);
			defaultCP.AddOldStyleCommand("OPEN", corecp_command_open, null, cpClient);
			defaultCP.AddOldStyleCommand("OPENUNI", corecp_command_openuni, null, cpClient);
			defaultCP.AddOldStyleCommand("PRINT", corecp_command_print, null, cpClient);
			defaultCP.AddCommand("PROTECTMACRO", corecp_command_protectmacro, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("PUTPROPERTY", corecp_command_putproperty, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_VARNAMECLASS), null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("RENAME", corecp_command_rename, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_VARNAMECLASS), null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("RMDIR", corecp_command_rmdir, CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("SAVEMETHPANEL", corecp_command_savemethpanel, CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			// SDIM binds corecp_command_strdim with the same PARAMS as STRDIM below, so the two
			// names share one handler and one signature.
			defaultCP.AddCommand("SDIM", corecp_command_strdim, CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), typeof(OBJ_SCALAR), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			// Eight positions. The fourth to sixth are three consecutive OBJ_VARNAMECLASS entries,
			// placed between the leading scalar and strings and a trailing scalar and string.
			defaultCP.AddCommandEx("SELECTFILE", corecp_command_selectfile, 0, 8, new Type[]
			{
				typeof( OBJ_SCALAR ),
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_VARNAMECLASS ),
				typeof( OBJ_VARNAMECLASS ),
				typeof( OBJ_VARNAMECLASS ),
				typeof( OBJ_SCALAR ),
				typeof( OBJ_STRING )
			}, null, cpClient);
			// SETMSDREGVALUE is registered twice. This call creates the name with counts 3 and 4
			// and an OBJ_SCALAR third position. The overload that follows adds a handler whose
			// list differs only at the third position, where it has OBJ_STRING.
			defaultCP.AddCommandEx("SETMSDREGVALUE", corecp_command_setmsdregvalue_scalar, 3, 4, new Type[]
			{
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_SCALAR ),
				typeof( OBJ_SCALAR ),
			}, null, cpClient);
			// The overload call carries a single count, 4, equal to its array length, and passes
			// no null before cpClient. It comes directly after the AddCommandEx that first
			// registers the same name.
			defaultCP.AddOverloadedCommandInstance("SETMSDREGVALUE", corecp_command_setmsdregvalue_string, 4, new Type[]
			{
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_SCALAR ),
			}, cpClient);
			// Same pattern as SETMSDREGVALUE but with five positions: counts 3 and 5, and
			// OBJ_SCALAR at the third position for this handler.
			defaultCP.AddCommandEx("SETREGVALUE", corecp_command_setregvalue_scalar, 3, 5, new Type[]
			{
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_SCALAR ),
				typeof( OBJ_SCALAR ),
				typeof( OBJ_SCALAR )
			}, null, cpClient);
			// String variant for SETREGVALUE, again with one count (5) equal to its array length.
			// Its type list matches the scalar registration above except at the third position.
			defaultCP.AddOverloadedCommandInstance("SETREGVALUE", corecp_command_setregvalue_string, 5, new Type[]
			{
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_STRING ),
				typeof( OBJ_SCALAR ),
				typeof( OBJ_SCALAR )
			}, cpClient);
			defaultCP.AddCommand("SLEEP", corecp_command_sleep, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			// SPRINT is the last old-style registration. It has no type list, like PRINT above,
			// but binds its own handler.
			defaultCP.AddOldStyleCommand("SPRINT", corecp_command_sprint, null, cpClient);
			// Alias of SDIM: same handler, same two-slot PARAMS. Both registrations have to change
			// together if the signature changes.
			defaultCP.AddCommand("STRDIM", corecp_command_strdim, CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), typeof(OBJ_SCALAR), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("SYMBOLDUMP", corecp_command_symboldump, CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("UNPROTECTMACRO", corecp_command_unprotectmacro, CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("VARLOCK", corecp_command_varlock, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			// WINMOVE and WINSIZE declare identical two-scalar signatures, as CPSHOWWIN does, but
			// each binds a different handler.
			defaultCP.AddCommand("WINMOVE", corecp_command_winmove, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
			defaultCP.AddCommand("WINSIZE", corecp_command_winsize, CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient, CPCommandStyle.cpCSShowDialog);
		}
	}
}
