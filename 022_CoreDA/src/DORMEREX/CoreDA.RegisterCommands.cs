/*
 * Fills a command processor's table by binding each command name to a handler delegate on CoreDA,
 * together with the object types its arguments take. RegisterCPCommands reads the processor once
 * from the client's CP property and then makes a long run of registration calls, each of which
 * also receives the client. Four registration forms appear. AddCommand takes a fixed four-slot
 * PARAMS list. AddCommandEx takes a variable-length type array, two numbers and a trailing string.
 * AddOverloadedCommandInstance attaches a further handler to a name already added.
 * AddOldStyleCommand declares no types at all. Nothing is returned, so the whole effect is the
 * state left in the processor.
 */
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry;

using CommandProcessorEx;
using CoreDA;

using System;
using Microsoft.Win32;

using MSDChemDataFile;

namespace DORMEREX
{
    public partial class CoreDA
    {
        #region PutCommands

        /// <summary>
        /// Registers every command of this class on the client's processor. The client is passed
        /// along to every call as well as supplying the processor, so each entry is tied to it.
        /// After the underscore-prefixed names, the calls run in alphabetical order of command
        /// name. Each overloaded instance comes directly after the AddCommandEx call that first
        /// registered its name.
        /// </summary>
        private void RegisterCPCommands(CCpClient cpClient)
        {
            // Every registration below goes through this one local reference, so all commands land
            // in the same processor instance, read once from the client.
            CommandProcessor cpCore002591 = cpClient.CP;

            // AddCommandEx lists each argument slot's type in order, preceded by two numbers. Here
            // the array has five entries and the second number is five. In every call in this
            // method that gives both numbers as literals, the second equals the array length. The
            // trailing "X" is passed only by _GET, INTEGRATE and STORE.
            cpCore002591.AddCommandEx("_GET", new CP_COMMANDHANDLER(da_command__get_MS), 2, 5, new Type[]
			{
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_MS),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(global::CommandProcessorEx.OBJ_RANGE)
			}, "X", cpClient);

            // This second _GET handler differs from the first only in slot two, which takes
            // OBJ_CHROMATOGRAM instead of OBJ_MS. The overload form carries a single number, five
            // here, matching its five types. It has no trailing string argument.
            cpCore002591.AddOverloadedCommandInstance("_GET", new CP_COMMANDHANDLER(da_command__get_CGRAM), 5, new Type[]
			{
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_CHROMATOGRAM),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(global::CommandProcessorEx.OBJ_RANGE)
			}, cpClient);

            // _NML reverses the order used for _GET: the chromatogram handler is registered first
            // and the spectrum handler is attached as the overload. Handlers written as
            // DORMEREX.CoreDA.name are static methods reached through the type name. Unqualified
            // handler names in this method may be static or instance members.
            cpCore002591.AddCommandEx("_NML", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command__nml_CGRAM), 2, 2, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_CHROMATOGRAM)
			}, null, cpClient);

            // Both _NML forms list exactly two slots, a scalar then the data object, and only the
            // type of the second slot tells them apart.
            cpCore002591.AddOverloadedCommandInstance("_NML", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command__nml_MS), 2, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_MS)
			}, cpClient);

            // _TAB's spectrum form lists a variable name, a string and a spectrum, then a range
            // and a scalar. Its first number is three and its second is five.
            cpCore002591.AddCommandEx("_TAB", new CP_COMMANDHANDLER(da_command__tab_MS), 3, 5, new Type[]
			{
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_STRING),
				typeof(OBJ_MS),
				typeof(global::CommandProcessorEx.OBJ_RANGE),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // This chromatogram overload has four slots and drops the trailing scalar of the
            // spectrum form. The two _TAB forms therefore differ both in slot three's type and in
            // length.
            cpCore002591.AddOverloadedCommandInstance("_TAB", new CP_COMMANDHANDLER(da_command__tab_CGRAM), 4, new Type[]
			{
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_STRING),
				typeof(OBJ_CHROMATOGRAM),
				typeof(global::CommandProcessorEx.OBJ_RANGE)
			}, cpClient);

            // PARAMS always receives exactly four entries, one per slot. _TABH fills all four: a
            // variable name, a string and two more variable names.
            cpCore002591.AddCommand("_TABH", new CP_COMMANDHANDLER(da_command__tabh),
				CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), typeof(OBJ_STRING), typeof(OBJ_VARNAMECLASS), typeof(OBJ_VARNAMECLASS)), cpClient);

            // _XFM lists two ranges before the data object and ends with a variable name. The
            // spectrum form's first number is three, one less than its four slots.
            cpCore002591.AddCommandEx("_XFM", new CP_COMMANDHANDLER(da_command__xfm_MS), 3, 4, new Type[]
			{
				typeof(global::CommandProcessorEx.OBJ_RANGE),
				typeof(global::CommandProcessorEx.OBJ_RANGE),
				typeof(OBJ_MS),
				typeof(OBJ_VARNAMECLASS)
			}, null, cpClient);

            // This chromatogram overload of _XFM keeps the same slot order as the spectrum form;
            // only the type in slot three changes.
            cpCore002591.AddOverloadedCommandInstance("_XFM", new CP_COMMANDHANDLER(da_command__xfm_CGRAM), 4, new Type[]
			{
				typeof(global::CommandProcessorEx.OBJ_RANGE),
				typeof(global::CommandProcessorEx.OBJ_RANGE),
				typeof(OBJ_CHROMATOGRAM),
				typeof(OBJ_VARNAMECLASS)
			}, cpClient);

            // With AddCommand, unused slots are filled with null rather than shortening the list.
            // ADDPEAKS declares only a chromatogram in slot one.
            cpCore002591.AddCommand("ADDPEAKS", new CP_COMMANDHANDLER(da_command_addpeaks),
				CommandProcessor.PARAMS(typeof(OBJ_CHROMATOGRAM), null, null, null), cpClient);

            // ALLCONT takes one scalar; the three trailing nulls mark the unused slots.
            cpCore002591.AddCommand("ALLCONT", new CP_COMMANDHANDLER(da_command_allcont),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);

            // ANNOTATE has nine typed slots and a first number of zero. Slot five is a string and
            // slot seven a variable name among scalars, so arguments are matched by position
            // against this exact order.
            cpCore002591.AddCommandEx("ANNOTATE", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_annotate), 0, 9, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // AREAREJECT and AREASUM share one signature: two scalars followed by two unused
            // slots.
            cpCore002591.AddCommand("AREAREJECT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_areareject),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient);

            cpCore002591.AddCommand("AREASUM", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_areasum),
								CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient);

            // AUTOINT fills all four PARAMS slots: a chromatogram followed by three scalars.
            cpCore002591.AddCommand("AUTOINT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_autoint),
				                CommandProcessor.PARAMS(typeof(OBJ_CHROMATOGRAM),
				                                        typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR)),
                    												cpClient);


            // AVERAGE is the first command whose type list includes OBJ_QUICKSILVERFILE. Every
            // such registration here passes "_" as its trailing string, and no other command does.
            // Both numbers are three, equal to its three slots.
            cpCore002591.AddCommandEx("AVERAGE", new CP_COMMANDHANDLER(da_command_average_quicksilver), 3, 3, new Type[]
			{
								typeof(global::CommandProcessorEx.OBJ_RANGE),
								typeof(OBJ_VARNAMECLASS),
								typeof(OBJ_QUICKSILVERFILE)
            }, "_", cpClient);


            // AddOldStyleCommand takes a CP_OLDCOMMANDHANDLER and no type list, so no argument
            // types are declared at registration. CHROMATOGR, GETSCALARS, NORMALIZE, TABULATE and
            // TRANSFORM use the same form. The null sits where the other forms put their trailing
            // string.
            cpCore002591.AddOldStyleCommand("BASELINE", new CP_OLDCOMMANDHANDLER(DORMEREX.CoreDA.da_command_baseline), null, cpClient);

            // BSB's two numbers are both six, matching its six slots: range, variable name,
            // string, variable name, scalar and, last, the file object.
            cpCore002591.AddCommandEx("BSB", new CP_COMMANDHANDLER(da_command_bsb_quicksilver), 6, 6, new Type[]
			{
				typeof(global::CommandProcessorEx.OBJ_RANGE),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_STRING),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_SCALAR),
				typeof(OBJ_QUICKSILVERFILE)
            }, "_", cpClient);

            // CHROMATOGR uses the same old-style shape as BASELINE, with no declared types.
            cpCore002591.AddOldStyleCommand("CHROMATOGR", new CP_OLDCOMMANDHANDLER(da_command_chromatogr), null, cpClient);

            // CLEAR's spectrum form is the only registration passing "0" as its trailing string.
            // Its first number is one, and its list adds a variable-name slot after the spectrum.
            cpCore002591.AddCommandEx("CLEAR", new CP_COMMANDHANDLER(da_command_clear_MS), 1, 2, new Type[]
			{
				typeof(OBJ_MS),
				typeof(OBJ_VARNAMECLASS)
			}, "0", cpClient);

            // The scalar overload of CLEAR has a single slot, so the two CLEAR forms differ in
            // whether that first argument is a spectrum or a scalar.
            cpCore002591.AddOverloadedCommandInstance("CLEAR", new CP_COMMANDHANDLER(da_command_clear_SCALAR), 1, new Type[]
			{
				typeof(OBJ_SCALAR)
			}, cpClient);

            // CLEARCPNDS takes two scalars, with the last two slots unused.
            cpCore002591.AddCommand("CLEARCPNDS", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_clearcpnds),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient);

            // CLIP and CLIPTURBO declare the same slot types (scalar, string, scalar) but bind
            // different handlers. CLIP's handler is unqualified, while CLIPTURBO's is named
            // through the type.
            cpCore002591.AddCommand("CLIP", new CP_COMMANDHANDLER(da_command_clip),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_STRING), typeof(OBJ_SCALAR), null), cpClient);

            cpCore002591.AddCommand("CLIPTURBO", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_clipturbo),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_STRING), typeof(OBJ_SCALAR), null), cpClient);

            // CLREVENTS passes four nulls and so declares no typed arguments. SELECTDATAFILE,
            // SETPLOTCOLORS, SETUPCALIB and SIMGRPTBL are registered the same way.
            cpCore002591.AddCommand("CLREVENTS", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_clrevents),
				CommandProcessor.PARAMS(null, null, null, null), cpClient);

            // CMI and the later MI share an identical type list, a chromatogram then six scalars,
            // and the same numbers, zero and seven. They bind different handlers.
            cpCore002591.AddCommandEx("CMI", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_cmi), 0, 7, new Type[]
			{
				typeof(OBJ_CHROMATOGRAM),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // CPDANALYZE takes a variable name then a scalar.
            cpCore002591.AddCommand("CPDANALYZE", new CP_COMMANDHANDLER(da_command_cpdanalyze),
				CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), typeof(OBJ_SCALAR), null, null), cpClient);

            // CSCHRO puts the file object first. FLTR, FLTRBURST, INVERTFILE, PKDT and SIMFIX do
            // the same, whereas AVERAGE, BSB, EIC, SCAN, SPECTRUM and TIC put it last. Callers
            // must follow each command's own order.
            cpCore002591.AddCommandEx("CSCHRO", new CP_COMMANDHANDLER(da_command_cschro_quicksilver), 1, 4, new Type[]
			{
				typeof(OBJ_QUICKSILVERFILE),
				typeof(global::CommandProcessorEx.OBJ_RANGE),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_VARNAMECLASS)
            }, "_", cpClient);

            // DATACOORDS and DELETEINTPEAK both take three scalars, leaving slot four unused.
            cpCore002591.AddCommand("DATACOORDS", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_datacoords),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null), cpClient);


            cpCore002591.AddCommand("DELETEINTPEAK", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_deleteintpeak),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null), cpClient);

            // DELLEVEL takes a single string.
            cpCore002591.AddCommand("DELLEVEL", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_dellevel),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient);

            // DLGQDBSETUP takes a single scalar.
            cpCore002591.AddCommand("DLGQDBSETUP", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_dlgqdbsetup),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);

            // DRAW puts its two ranges in slots three and four after a scalar and a variable name.
            // WINDOW and ZOOM place theirs in slots two and three.
            cpCore002591.AddCommand("DRAW", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_draw),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_VARNAMECLASS), typeof(global::CommandProcessorEx.OBJ_RANGE), typeof(global::CommandProcessorEx.OBJ_RANGE)),
				cpClient);

            // EDITCPNDS fills all four slots: three scalars then a variable name.
            cpCore002591.AddCommand("EDITCPNDS", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_editcpnds),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), typeof(OBJ_VARNAMECLASS)), cpClient);

            // EDITEVENTS takes two scalars.
            cpCore002591.AddCommand("EDITEVENTS", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_editevents),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient);

            // EDITHEADER's second number is the constant DAWIN_BASELN_COLOR rather than a literal.
            // Its type array lists thirteen slots, starting with a spectrum and mixing scalars and
            // strings.
            cpCore002591.AddCommandEx("EDITHEADER", new CP_COMMANDHANDLER(da_command_editheader), 0,
                DAWIN_BASELN_COLOR, new Type[]
			{
				typeof(OBJ_MS),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_STRING),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // EDITSTRATEGY lists nine slots, all OBJ_SCALAR, so only position distinguishes one
            // argument from another.
            cpCore002591.AddCommandEx("EDITSTRATEGY", new CP_COMMANDHANDLER(da_command_editstrategy), 0, 9, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // EIC's numbers are both five, covering a range, a scalar, a variable name, a scalar
            // array and the file object.
            cpCore002591.AddCommandEx("EIC", new CP_COMMANDHANDLER(da_command_eic_quicksilver), 5, 5, new Type[]
			{
				typeof(global::CommandProcessorEx.OBJ_RANGE),
				typeof(OBJ_SCALAR),
				typeof(OBJ_VARNAMECLASS),
				typeof(global::CommandProcessorEx.OBJ_SCALARARRAY),
				typeof(OBJ_QUICKSILVERFILE)
            }, "_", cpClient);

            // ENDSET takes one scalar, the same layout as STARTSET further down.
            cpCore002591.AddCommand("ENDSET", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_endset),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);

            // EXPORTRSLT takes two strings then a variable name.
            cpCore002591.AddCommand("EXPORTRSLT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_exportrslt),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), typeof(OBJ_VARNAMECLASS), null), cpClient);

            // FINDBYCAS takes a scalar then a string.
            cpCore002591.AddCommand("FINDBYCAS", new CP_COMMANDHANDLER(da_command_findbycas),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_STRING), null, null), cpClient);

            // FLTR's first number is one, against five listed slots. The file object comes first,
            // and two scalar-array slots follow its string.
            cpCore002591.AddCommandEx("FLTR", new CP_COMMANDHANDLER(da_command_fltr), 1, 5, new Type[]
			{
				typeof(OBJ_QUICKSILVERFILE),
				typeof(OBJ_STRING),
				typeof(global::CommandProcessorEx.OBJ_SCALARARRAY),
				typeof(global::CommandProcessorEx.OBJ_SCALARARRAY),
				typeof(OBJ_SCALAR)
            }, "_", cpClient);

            // FLTRBURST lists file, string, scalar, scalar with numbers one and four. PKDT is
            // registered with the same list and numbers.
            cpCore002591.AddCommandEx("FLTRBURST", new CP_COMMANDHANDLER(da_command_fltrburst), 1, 4, new Type[]
			{
				typeof(OBJ_QUICKSILVERFILE),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
            }, "_", cpClient);

            // FORMAT is the only AddCommandEx call whose trailing string is string.Empty rather
            // than null or a one-character value.
            cpCore002591.AddCommandEx("FORMAT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_format), 0, 6, new Type[]
			{
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_SCALAR)
			}, string.Empty, cpClient);

            // GETCOMPOUND takes a variable name, a scalar and another variable name.
            cpCore002591.AddCommand("GETCOMPOUND", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_getcompound),
				CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), typeof(OBJ_SCALAR), typeof(OBJ_VARNAMECLASS), null), cpClient);

            // GETMSREF fills all four slots: scalar, string and two variable names.
            cpCore002591.AddCommand("GETMSREF", new CP_COMMANDHANDLER(da_command_getmsref),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_STRING), typeof(OBJ_VARNAMECLASS), typeof(OBJ_VARNAMECLASS)), cpClient);

            // GETRESULT lists five slots with a first number of zero.
            cpCore002591.AddCommandEx("GETRESULT", new CP_COMMANDHANDLER(da_command_getresult), 0, 5, new Type[]
			{
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_SCALAR),
				typeof(OBJ_STRING),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // GETSCALARS is old-style, with no declared argument types.
            cpCore002591.AddOldStyleCommand("GETSCALARS", new CP_OLDCOMMANDHANDLER(da_command_getscalars), null, cpClient);

            // HGFILE takes a single string.
            cpCore002591.AddCommand("HGFILE", new CP_COMMANDHANDLER(da_command_hgfile),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient);

            // INITREJECT, INITTHRESH and INITWIDTH each take a single scalar in the same slot
            // layout.
            cpCore002591.AddCommand("INITREJECT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_initreject),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);

            cpCore002591.AddCommand("INITTHRESH", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_initthresh),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);

            cpCore002591.AddCommand("INITWIDTH", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_initwidth),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);

            // INSERT takes a scalar then two variable names. PULLOUT further down declares the
            // identical layout.
            cpCore002591.AddCommand("INSERT", new CP_COMMANDHANDLER(da_command_insert),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_VARNAMECLASS), typeof(OBJ_VARNAMECLASS), null), cpClient);

            // INSERTINTPEAK lists seven scalar slots with a first number of zero.
            cpCore002591.AddCommandEx("INSERTINTPEAK", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_insertintpeak), 0, 7, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // INTEGRATE is registered only for chromatograms, with no overload, and passes "X"
            // like _GET and STORE. Its slots are a chromatogram, a range and a scalar.
            cpCore002591.AddCommandEx("INTEGRATE", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_integrate_CGRAM), 1, 3, new Type[]
			{
				typeof(OBJ_CHROMATOGRAM),
				typeof(global::CommandProcessorEx.OBJ_RANGE),
				typeof(OBJ_SCALAR)
			}, "X", cpClient);

            // INTEGRATOR takes two scalars.
            cpCore002591.AddCommand("INTEGRATOR", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_integrator),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient);

            // INVERTFILE lists the file object then two scalars, with numbers one and three.
            cpCore002591.AddCommandEx("INVERTFILE", new CP_COMMANDHANDLER(da_command_invertfile_quicksilver), 1, 3, new Type[]
			{
				typeof(OBJ_QUICKSILVERFILE),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
            }, "_", cpClient);

            // JOIN takes two variable names.
            cpCore002591.AddCommand("JOIN", new CP_COMMANDHANDLER(da_command_join),
				CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), typeof(OBJ_VARNAMECLASS), null, null), cpClient);

            // LIBRESULTS takes one variable name.
            cpCore002591.AddCommand("LIBRESULTS", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_libresults),
				CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), null, null, null), cpClient);

            // LOADQUANTMETH takes two strings, as QUANTSAVE does later.
            cpCore002591.AddCommand("LOADQUANTMETH", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_loadquantmeth),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), null, null), cpClient);

            // MAKEBAR and MAKECONT each take exactly one spectrum.
            cpCore002591.AddCommand("MAKEBAR", new CP_COMMANDHANDLER(da_command_makebar),
				CommandProcessor.PARAMS(typeof(OBJ_MS), null, null, null), cpClient);

            cpCore002591.AddCommand("MAKECONT", new CP_COMMANDHANDLER(da_command_makecont),
				CommandProcessor.PARAMS(typeof(OBJ_MS), null, null, null), cpClient);

            // MI repeats CMI's type list and numbers, with its own handler.
            cpCore002591.AddCommandEx("MI", new CP_COMMANDHANDLER(da_command_mi), 0, 7, new Type[]
			{
				typeof(OBJ_CHROMATOGRAM),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // MSCLIP takes a variable name then a range. MSTRUNC below takes a variable name then
            // a scalar.
            cpCore002591.AddCommand("MSCLIP", new CP_COMMANDHANDLER(da_command_msclip),
				CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), typeof(global::CommandProcessorEx.OBJ_RANGE), null, null), cpClient);

            cpCore002591.AddCommand("MSTRUNC", new CP_COMMANDHANDLER(da_command_mstrunc),
				CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), typeof(OBJ_SCALAR), null, null), cpClient);

            // MW takes a single string.
            cpCore002591.AddCommand("MW", new CP_COMMANDHANDLER(da_command_mw),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient);

            // NEGPEAKS takes two scalars.
            cpCore002591.AddCommand("NEGPEAKS", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_negpeaks),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient);

            // NORMALIZE is old-style, with no declared types.
            cpCore002591.AddOldStyleCommand("NORMALIZE", new CP_OLDCOMMANDHANDLER(da_command_normalize), null, cpClient);

            // PBMSEARCH takes a string then a spectrum. VIEWPBMTEXT later reverses the emphasis,
            // taking a spectrum then a scalar.
            cpCore002591.AddCommand("PBMSEARCH", new CP_COMMANDHANDLER(da_command_pbmsearch),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_MS), null, null), cpClient);

            // PCTRPTOPT lists eight slots, with strings at positions five and eight and scalars
            // elsewhere.
            cpCore002591.AddCommandEx("PCTRPTOPT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_pctrptopt), 0, 8, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_STRING)
			}, null, cpClient);

            // PEAKFIND takes a scalar then a chromatogram.
            cpCore002591.AddCommand("PEAKFIND", new CP_COMMANDHANDLER(da_command_peakfind),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_CHROMATOGRAM), null, null), cpClient);

            // PEAKNUMBER fills all four slots: scalar, variable name, chromatogram and variable
            // name.
            cpCore002591.AddCommand("PEAKNUMBER", new CP_COMMANDHANDLER(da_command_peaknumber),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_VARNAMECLASS), typeof(OBJ_CHROMATOGRAM), typeof(OBJ_VARNAMECLASS)), cpClient);

            // PEAKVARS's chromatogram form has both numbers equal to three. The spectrum overload
            // below keeps the same order and swaps only slot three.
            cpCore002591.AddCommandEx("PEAKVARS", new CP_COMMANDHANDLER(da_command_peakvars_CHROMATOGRAM), 3, 3, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_CHROMATOGRAM)
			}, null, cpClient);

            cpCore002591.AddOverloadedCommandInstance("PEAKVARS", new CP_COMMANDHANDLER(da_command_peakvars_MS), 3, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_MS)
			}, cpClient);

            // PEAKWIDTH takes two scalars.
            cpCore002591.AddCommand("PEAKWIDTH", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_peakwidth),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient);

            // PKDT uses the same type list and numbers as FLTRBURST but binds a different handler.
            cpCore002591.AddCommandEx("PKDT", new CP_COMMANDHANDLER(da_command_pkdt), 1, 4, new Type[]
			{
				typeof(OBJ_QUICKSILVERFILE),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
            }, "_", cpClient);

            // POINTS has both numbers set to one, so each of its two forms lists exactly one slot.
            cpCore002591.AddCommandEx("POINTS", new CP_COMMANDHANDLER(da_command_points_CHROMATOGRAM), 1, 1, new Type[]
			{
				typeof(OBJ_CHROMATOGRAM)
			}, null, cpClient);

            cpCore002591.AddOverloadedCommandInstance("POINTS", new CP_COMMANDHANDLER(da_command_points_MS), 1, new Type[]
			{
				typeof(OBJ_MS)
			}, cpClient);

            // PROFILE has the same shape as MI, six scalars after the data object, but takes a
            // spectrum instead of a chromatogram.
            cpCore002591.AddCommandEx("PROFILE", new CP_COMMANDHANDLER(da_command_profile), 0, 7, new Type[]
			{
				typeof(OBJ_MS),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            cpCore002591.AddCommand("PULLOUT", new CP_COMMANDHANDLER(da_command_pullout),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_VARNAMECLASS), typeof(OBJ_VARNAMECLASS), null), cpClient);

            // PUTCOMPOUND takes a scalar then a variable name, the opposite order of slots one and
            // two in GETCOMPOUND.
            cpCore002591.AddCommand("PUTCOMPOUND", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_putcompound),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_VARNAMECLASS), null, null), cpClient);

            // QRXTEND takes a single string.
            cpCore002591.AddCommand("QRXTEND", new CP_COMMANDHANDLER(da_command_qrxtend),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient);

            // QUALPARMS lists three strings, five scalars and a final string, nine slots in all.
            cpCore002591.AddCommandEx("QUALPARMS", new CP_COMMANDHANDLER(da_command_qualparams), 0, 9, new Type[]
			{
				typeof(OBJ_STRING),
				typeof(OBJ_STRING),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_STRING)
			}, null, cpClient);

            // QUALRPTOPT lists six slots, with a string at position five.
            cpCore002591.AddCommandEx("QUALRPTOPT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_qualrptopt), 0, 6, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // QUANTPARMS lists seven scalar slots. QUANTRPTOPT below also has seven slots but puts
            // a string at position five.
            cpCore002591.AddCommandEx("QUANTPARMS", new CP_COMMANDHANDLER(da_command_quantparms), 0, 7, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            cpCore002591.AddCommandEx("QUANTRPTOPT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_quantrptopt), 0, 7, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            cpCore002591.AddCommand("QUANTSAVE", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_quantsave),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), null, null), cpClient);

            // RECALIB is the only registration that passes a CPCommandStyle argument after the
            // client, here CPCOMMAND_STYLE_EXCLUSIVE. Every other AddCommand call ends at the
            // client.
            cpCore002591.AddCommand("RECALIB", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_recalib),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_SCALAR), null, null), cpClient, CPCommandStyle.CPCOMMAND_STYLE_EXCLUSIVE);

            // RECALL takes a variable name then a string.
            cpCore002591.AddCommand("RECALL", new CP_COMMANDHANDLER(da_command_recall),
				CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), typeof(OBJ_STRING), null, null), cpClient);

            cpCore002591.AddCommand("REFRESH", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_refresh),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);

            // RTEINT's chromatogram form has numbers one and two. The spectrum overload lists the
            // same two slots with its count of two.
            cpCore002591.AddCommandEx("RTEINT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_rteint_CHROMATOGRAM), 1, 2, new Type[]
			{
				typeof(OBJ_CHROMATOGRAM),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            cpCore002591.AddOverloadedCommandInstance("RTEINT", new CP_COMMANDHANDLER(da_command_rteint_MS), 2, new Type[]
			{
				typeof(OBJ_MS),
				typeof(OBJ_SCALAR)
			}, cpClient);

            // RTEINTPARMS also takes its second number from a constant, DAWIN_RTIMES_COLOR, over a
            // list of fourteen scalar slots.
            cpCore002591.AddCommandEx("RTEINTPARMS", new CP_COMMANDHANDLER(da_command_rteintparms), 0, DAWIN_RTIMES_COLOR,
                new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // SAVEEVENTS and SAVESTRATEGY each take one string. SAVEMISC adds a scalar after its
            // string.
            cpCore002591.AddCommand("SAVEEVENTS", new CP_COMMANDHANDLER(da_command_saveevents),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient);

            cpCore002591.AddCommand("SAVEMISC", new CP_COMMANDHANDLER(da_command_savemisc),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_SCALAR), null, null), cpClient);

            cpCore002591.AddCommand("SAVESTRATEGY", new CP_COMMANDHANDLER(da_command_savestrategy),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient);

            // SCAN and SPECTRUM declare identical lists (scalar, variable name, file), both
            // numbers three and "_", yet bind different handlers.
            cpCore002591.AddCommandEx("SCAN", new CP_COMMANDHANDLER(da_command_scan_quicksilver), 3, 3, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_QUICKSILVERFILE)
            }, "_", cpClient);

            cpCore002591.AddCommand("SELECTDATAFILE", new CP_COMMANDHANDLER(da_command_selectdatafile),
				CommandProcessor.PARAMS(null, null, null, null), cpClient);

            cpCore002591.AddCommand("SETPLOTCOLORS", new CP_COMMANDHANDLER(da_command_setplotcolors),
				CommandProcessor.PARAMS(null, null, null, null), cpClient);

            cpCore002591.AddCommand("SETUPCALIB", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_setupcalib),
				CommandProcessor.PARAMS(null, null, null, null), cpClient);

            // SETWINATTRIBUTE fills all four slots: scalar, variable name, scalar and string.
            cpCore002591.AddCommand("SETWINATTRIBUTE", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_setwinattribute),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_VARNAMECLASS), typeof(OBJ_SCALAR), typeof(OBJ_STRING)), cpClient);

            cpCore002591.AddCommand("SHOULDERS", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_shoulders),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);

            // SIMFIX lists the file object then a string, with numbers one and two.
            cpCore002591.AddCommandEx("SIMFIX", new CP_COMMANDHANDLER(da_command_simfix), 1, 2, new Type[]
			{
				typeof(OBJ_QUICKSILVERFILE),
				typeof(OBJ_STRING)
            }, "_", cpClient);

            cpCore002591.AddCommand("SIMGRPTBL", new CP_COMMANDHANDLER(da_command_simgrptbl),
				CommandProcessor.PARAMS(null, null, null, null), cpClient);

            // SOLVENTS takes two scalars.
            cpCore002591.AddCommand("SOLVENTS", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_solvents),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient);

            cpCore002591.AddCommandEx("SPECTRUM", new CP_COMMANDHANDLER(da_command_spectrum_quicksilver), 3, 3, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_QUICKSILVERFILE)
            }, "_", cpClient);

            // STARTANALYSIS takes a string then a scalar. STARTREPORT takes a single string, and
            // STARTSET a single scalar.
            cpCore002591.AddCommand("STARTANALYSIS", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_startanalysis),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_SCALAR), null, null), cpClient);

            cpCore002591.AddCommand("STARTREPORT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_startreport),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), cpClient);

            cpCore002591.AddCommand("STARTSET", new CP_COMMANDHANDLER(da_command_startset),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);

            // STORE's chromatogram form passes "X" and has numbers one and two. The spectrum
            // overload swaps only slot one.
            cpCore002591.AddCommandEx("STORE", new CP_COMMANDHANDLER(da_command_store_CHROMATOGRAM), 1, 2, new Type[]
			{
				typeof(OBJ_CHROMATOGRAM),
				typeof(OBJ_STRING)
			}, "X", cpClient);

            cpCore002591.AddOverloadedCommandInstance("STORE", new CP_COMMANDHANDLER(da_command_store_MS), 2, new Type[]
			{
				typeof(OBJ_MS),
				typeof(OBJ_STRING)
			}, cpClient);

            // SUBTRACT takes a single variable name.
            cpCore002591.AddCommand("SUBTRACT", new CP_COMMANDHANDLER(da_command_subtract),
				CommandProcessor.PARAMS(typeof(OBJ_VARNAMECLASS), null, null, null), cpClient);

            cpCore002591.AddOldStyleCommand("TABULATE", new CP_OLDCOMMANDHANDLER(da_command_tabulate), null, cpClient);

            cpCore002591.AddCommand("TANSKIM", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_tanskim),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);

            // THRESHOLD takes two scalars. TANSKIM above takes one.
            cpCore002591.AddCommand("THRESHOLD", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_threshold),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), null, null), cpClient);

            // TIC's registration matches AVERAGE's exactly in slot types, numbers and trailing
            // string, with its own handler.
            cpCore002591.AddCommandEx("TIC", new CP_COMMANDHANDLER(da_command_tic_quicksilver), 3, 3, new Type[]
			{
				typeof(global::CommandProcessorEx.OBJ_RANGE),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_QUICKSILVERFILE)
            }, "_", cpClient);

            cpCore002591.AddOldStyleCommand("TRANSFORM", new CP_OLDCOMMANDHANDLER(da_command_transform), null, cpClient);

            // UPDATECALIB lists two strings followed by five scalars, with a first number of zero.
            cpCore002591.AddCommandEx("UPDATECALIB", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_updatecalib), 0, 7, new Type[]
			{
				typeof(OBJ_STRING),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // UPDATERSLT lists ten slots, all scalars except a string in position eight.
            cpCore002591.AddCommandEx("UPDATERSLT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_updaterslt), 0, 10, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_STRING),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // VIEWCALCURVE takes a single scalar.
            cpCore002591.AddCommand("VIEWCALCURVE", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_viewcalcurve),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);

            cpCore002591.AddCommand("VIEWPBMTEXT", new CP_COMMANDHANDLER(da_command_viewpbmtext),
				CommandProcessor.PARAMS(typeof(OBJ_MS), typeof(OBJ_SCALAR), null, null), cpClient);

            // WINDOW fills all four slots: a scalar, two ranges and a closing scalar.
            cpCore002591.AddCommand("WINDOW", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_window),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(global::CommandProcessorEx.OBJ_RANGE), typeof(global::CommandProcessorEx.OBJ_RANGE), typeof(OBJ_SCALAR)), cpClient);

            // WINPOSITION lists a scalar followed by four variable-name slots.
            cpCore002591.AddCommandEx("WINPOSITION", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_winposition), 0, 5, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_VARNAMECLASS),
				typeof(OBJ_VARNAMECLASS)
			}, null, cpClient);

            // WINPRINT lists six scalar slots with a first number of zero.
            cpCore002591.AddCommandEx("WINPRINT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_winprint), 0, 6, new Type[]
			{
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR),
				typeof(OBJ_SCALAR)
			}, null, cpClient);

            // ZOOM takes a scalar and two ranges. ZOOMOUT below takes only the scalar.
            cpCore002591.AddCommand("ZOOM", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_zoom),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), typeof(global::CommandProcessorEx.OBJ_RANGE), typeof(global::CommandProcessorEx.OBJ_RANGE), null), cpClient);

            cpCore002591.AddCommand("ZOOMOUT", new CP_COMMANDHANDLER(DORMEREX.CoreDA.da_command_zoomout),
				CommandProcessor.PARAMS(typeof(OBJ_SCALAR), null, null, null), cpClient);
        }


        #endregion PutCommands
    }
}
