using System;
using System.Drawing;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		internal sealed partial class LicenseRecord
		{
			// Fields the constructor starts with "", a flag, a number, a date, a colour, a buffer
			// or a table have that type. Texts are held as object, as the casts in
			// LicensingRuntime.LicenseRecord.Save.cs read them. Fields the constructor leaves out are read back
			// as flags (qtUdJAld4bFSugg1K4K) or numbers, or are only written with ToString(); those
			// are flags, which the constructor leaves at false.
			private bool fudPWYpD76;
			private bool nC2PeW0jxt;
			private bool ax7PPqBl9w;
			private bool DiTP5YZkyw;
			private bool La9Pf2UVoZ;
			private object RtvPOVN4wO;
			private object UIKPLJtEgV;
			private object AKJPRK7ojR;
			private object aQuPT3GLPA;
			private bool MDJPv9sIfQ;
			private bool k4ZPcrOZ8R;
			private bool YKVPnMI2WB;
			private bool PBCPbhPBdK;
			private bool aqPPBDUoKm;
			private bool S9KP0iiryW;
			private object JIePi5nflp;
			private bool L2VP4K0rSv;
			private bool ehpP19SSKR;
			private bool xkDP292l34;
			private bool rxYP7bDPXd;
			private bool utePHl8wlm;
			private bool CsyPZubWuA;
			private bool zJIPMLq5g3;
			private bool nW1PmCQtB7;
			private bool YuxPDVtdUI;
			private bool YP0PqL71uX;
			private bool MiIPUCIg3j;
			private bool N29PIq3C9p;
			private bool sL5PwKAJh7;
			private bool XEePohTHTm;
			private bool UngPXX7ieW;
			private bool spPPFHAknc;
			private bool LL8PaMJDjr;
			private bool wdjPuS0PNy;
			private bool TDGPsb91q1;
			private bool IHvPgHBRvS;
			private bool C9QPA9qhMg;
			private int JTgPtm65A8;
			private bool Tu5PhpLb2W;
			private bool T0ZP6DUYcs;
			private bool W8fPrp6EO4;
			private object D7JPStLoWY;
			private object o2oPpwCabo;
			private object ai2PCk6oJA;
			private bool GNNPxRHVmW;
			private bool EfKP8C03yP;
			private bool kRvPyWVBeu;
			private bool VEZPj1ORFi;
			private KeyStore NH5PEHVwbD;
			private object M4nPKVW1mU;
			private object iLIPQlQPCA;
			private object VSuPNH4smn;
			private object VcmPVjGgCy;
			private object m6DPk5rLbG;
			private object xL8Pz03Jc2;
			private bool JRB5Ygn1eD;
			private bool EkX536Jy8P;
			private bool fn25dCh9fM;
			private bool frL5GFLUud;
			private bool w4h5leys36;
			private bool Iba59UlV2F;
			private bool gm95pgJgga;
			private DateTime Pxn5W1Agl4;
			private bool v1M55n2THs;
			private object L755eR2Ky1;
			private bool O9Q5f1v9n2;
			private bool ety5O0C1h1;
			private bool TJn5LUCPCu;
			private int j7h50hLJ6r;
			private int OWO5iomdCj;
			private int UTf5BTMSxm;
			private int xKN54m6ebH;
			private int V9151QvaO8;
			private int wSf52spvxD;
			private bool cCB57oOEes;
			private bool YmJ56deveR;
			private bool ivY5JpAVOi;
			private bool mOc5R53C6g;
			private bool oaS5nyrDbj;
			private bool Sxw5btjFuK;
			private bool jiw5Td43Fu;
			private bool dOj5rU96iO;
			private bool mf65vXss30;
			private Licensing.LicenseLimitType Dmf5cY7SW6;
			private bool jOp5ghoKjW;
			private bool GKR5tQHnY6;
			private object Hw55HW6w2R;
			private object EPp5ZHxrqK;
			private bool G2p5MEiQyo;
			private bool k1A5m9phWh;
			private bool qDH5DGuT5n;
			private object A6Z5qeyZwa;
			private object d015Uj3dJp;
			private object mwE5IehZUo;
			private object vsP5w7PcVW;
			private object NVP5FxQ7Ae;
			private object Dot5a08mi2;
			private Color pr15ugqCG8;
			private Color eti5sRt0RW;
			private bool XMu5oNH9mv;
			private byte[] sxL5A6rUVm;
			private IniDocument Dqo5hATlPo;
			private object FGK5SYU0x4;
			private DateTime nQM5CeSyAo;
			private int Cl65XCFC5t;
			private object DVD5xtwGXE;
			private byte[] h5958Jx1Vy;

			/// <summary>Loads the fields from a decoded document (LoadFromBytes's last step).</summary>
			public void p9beNslQK2(IniDocument document)
			{
				XspeVNXGEc(document);
			}
		}
	}
}
