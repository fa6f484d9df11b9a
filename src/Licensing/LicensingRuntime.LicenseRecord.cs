/*
 * Gives each new LicenseRecord its starting field values in a constructor. Every flag assigned
 * here starts true and every text field starts as an empty string rather than null. A few counters
 * get fixed small numbers, two colors are set, two timestamps come from the local clock, and the
 * collections and helper objects are created new. Nothing is read from disk or the license data
 * here, so later code has to load real values over these defaults.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
        internal sealed partial class LicenseRecord
        {
            public LicenseRecord()
            {
                nC2PeW0jxt = true;
                DiTP5YZkyw = true;
                RtvPOVN4wO = "";
                UIKPLJtEgV = "";
                AKJPRK7ojR = "";
                aQuPT3GLPA = "";
                S9KP0iiryW = true;
                JIePi5nflp = "";
                L2VP4K0rSv = true;
                xkDP292l34 = true;
                utePHl8wlm = true;
                N29PIq3C9p = true;
                sL5PwKAJh7 = true;
                XEePohTHTm = true;
                JTgPtm65A8 = 9;
                Tu5PhpLb2W = true;
                D7JPStLoWY = "";
                o2oPpwCabo = "";
                ai2PCk6oJA = "";
                EfKP8C03yP = true;
                kRvPyWVBeu = true;
                VEZPj1ORFi = true;
                // Each record gets its own KeyStore instance, so records do not share key state.
                NH5PEHVwbD = new KeyStore();
                M4nPKVW1mU = "";
                iLIPQlQPCA = "";
                VSuPNH4smn = "";
                VcmPVjGgCy = "";
                m6DPk5rLbG = "";
                xL8Pz03Jc2 = "";
                JRB5Ygn1eD = true;
                EkX536Jy8P = true;
                fn25dCh9fM = true;
                frL5GFLUud = true;
                w4h5leys36 = true;
                // DateTime.Now is local time, read once when the record is built, so it shows when
                // the record was made and does not update later.
                Pxn5W1Agl4 = DateTime.Now;
                L755eR2Ky1 = "";
                O9Q5f1v9n2 = true;
                ety5O0C1h1 = true;
                TJn5LUCPCu = true;
                j7h50hLJ6r = 5;
                // Unlike the other counters this starts negative, so code comparing it against
                // zero sees it as below any real count.
                OWO5iomdCj = -1;
                UTf5BTMSxm = 14;
                xKN54m6ebH = 10;
                V9151QvaO8 = 10;
                wSf52spvxD = 5;
                cCB57oOEes = true;
                Hw55HW6w2R = "";
                EPp5ZHxrqK = "";
                G2p5MEiQyo = true;
                k1A5m9phWh = true;
                qDH5DGuT5n = true;
                A6Z5qeyZwa = "";
                d015Uj3dJp = "";
                mwE5IehZUo = "";
                vsP5w7PcVW = "";
                NVP5FxQ7Ae = "";
                Dot5a08mi2 = "";
                pr15ugqCG8 = Color.White;
                // An RGB light blue with full alpha, paired with the white assigned on the line
                // above.
                eti5sRt0RW = Color.FromArgb(157, 211, 252);
                XMu5oNH9mv = true;
                // Zero-length arrays instead of null, so Length and loops work before any bytes
                // are loaded.
                sxL5A6rUVm = new byte[0];
                Dqo5hATlPo = new IniDocument();
                FGK5SYU0x4 = "";
                nQM5CeSyAo = DateTime.Now;
                Cl65XCFC5t = 1;
                // A non-generic Hashtable, so keys and values are object and reads need casts.
                DVD5xtwGXE = new Hashtable();
                h5958Jx1Vy = new byte[0];
            }
        }
    }
}
