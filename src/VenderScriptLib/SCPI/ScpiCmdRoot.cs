	/*
	 * Root keywords of SCPI commands, written so the uppercase part is the short form, e.g.
	 * CURRent shortens to CURR.
	 */
	namespace VenderScriptLib.SCPI
	{
		public enum ScpiCmdRoot
		{
			None,
			Stand,
			CURRent,
			VOLTage,
			POWer,
			FETCh,
			MEASure,
			OUTPut,
			NORMal,         
			STATus,
			SYSTem,
			RESistance,
			APPLy,
	  LOAD,
			DISPlay,
			TRIGger,
			VECTor,
			WAVE,
			SELFdefine,
			SEQuence,
			SOLar,
			STEP,
			PROTect,
			LIST
		}
	}
