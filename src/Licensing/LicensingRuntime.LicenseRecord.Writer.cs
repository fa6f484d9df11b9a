/*
 * Builds an INI-style document from the current license record's fields, spread across three
 * sections. Each section is created with a name fetched from the iAGT7PZUW string lookup by
 * integer index. Each entry is added through KuUK6Fl4HXM4Z6TF0q1 as a section, a looked-up key, a
 * value string and an empty fourth argument. Each finished section is then passed to
 * RUNvpWlLUZboRl4fWKL together with UKgeMsltqgqfkMYhgd0 applied to the result. Two flags pick how
 * the identifier field NH5PEHVwbD is written. A dictionary of settings is flattened into one
 * delimited string.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		internal sealed partial class LicenseRecord
		{
			/// <summary>
			/// The attribute only tells the JIT not to inline this method into its callers. The
			/// method reads instance fields and does not change any of them, so repeated calls on
			/// an unchanged record build the same document.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public IniDocument krhepdNAWr(bool useHexId, bool useConvertedId)
			{
				// The document starts empty. It receives sections only at the three
				// RUNvpWlLUZboRl4fWKL calls, which come after each section is fully populated.
				IniDocument result = new IniDocument();

				// First section. Every key in this method is an integer index into the same
				// lookup, so changing an index changes the key written, not the value.
				IniSection section = new IniSection(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17274));
				// Values are produced by calling ToString on each field. If any of these fields is
				// a reference type holding null, the call throws NullReferenceException and no
				// document is returned. Boolean fields come out as "True" or "False".
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17310), fudPWYpD76.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17372), nC2PeW0jxt.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17428), ax7PPqBl9w.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17478), DiTP5YZkyw.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17510), La9Pf2UVoZ.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17550), RtvPOVN4wO.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17586), UIKPLJtEgV.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17606), AKJPRK7ojR.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17626), aQuPT3GLPA.ToString(), "");
				// This key, and the one after it, is written with an empty value rather than a
				// field, so the entry is present but blank.
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17654), "", "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17722), "", "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17802), MDJPv9sIfQ.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17844), k4ZPcrOZ8R.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17884), YKVPnMI2WB.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17928), PBCPbhPBdK.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(17966), aqPPBDUoKm.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18040), L2VP4K0rSv.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18090), ehpP19SSKR.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18128), xkDP292l34.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18174), rxYP7bDPXd.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18210), utePHl8wlm.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18248), CsyPZubWuA.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18294), zJIPMLq5g3.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18332), nW1PmCQtB7.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18368), YuxPDVtdUI.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18410), YP0PqL71uX.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18448), MiIPUCIg3j.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18480), N29PIq3C9p.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18512), sL5PwKAJh7.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18588), UngPXX7ieW.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18652), spPPFHAknc.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18702), LL8PaMJDjr.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18766), wdjPuS0PNy.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18830), TDGPsb91q1.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18900), IHvPgHBRvS.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(18958), XEePohTHTm.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19004), C9QPA9qhMg.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19072), JTgPtm65A8.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19152), W8fPrp6EO4.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19248), T0ZP6DUYcs.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19334), EfKP8C03yP.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19386), S9KP0iiryW.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19438), Tu5PhpLb2W.ToString(), "");
				// Unlike its neighbours, this entry and the next take their values from the string
				// lookup as well, so they are constants and do not depend on the record's state.
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19500), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19562), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19576), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19632), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19644), kRvPyWVBeu.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19736), JIePi5nflp.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19806), iLIPQlQPCA.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19860), VSuPNH4smn.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19886), VcmPVjGgCy.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19926), m6DPk5rLbG.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(19966), D7JPStLoWY.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20034), ai2PCk6oJA.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20084), o2oPpwCabo.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20158), GNNPxRHVmW.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20218), VEZPj1ORFi.ToString(), "");

				// The identifier key at index 20258 is written exactly once. useHexId is checked
				// first and wins when both flags are true. useConvertedId only matters when
				// useHexId is false. With both false, the field's own ToString is used.
				if (useHexId)
				{
					string idText = "";
					// The array is fetched through q0svpplcBU2gMrJinQP on every iteration, both
					// for Length and for the element read. The loop therefore depends on that call
					// returning the same array each time. An empty array leaves idText as "",
					// which is still written.
					for (int index = 0; index < ((Array)q0svpplcBU2gMrJinQP(NH5PEHVwbD)).Length; index++)
					{
						// Each byte is formatted with the looked-up format string and appended to
						// the running text through AgWwMBlx9VPZEnVbHTY. For a three-byte array the
						// loop makes three appends, in array order, with no separator added here.
						idText = (string)AgWwMBlx9VPZEnVbHTY(idText, ((byte[])q0svpplcBU2gMrJinQP(NH5PEHVwbD))[index].ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13280)));
					}
					KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20258), idText, "");
				}
				else if (useConvertedId)
				{
					// Converted form: the whole field is passed to NAI9tdlE3DVDGZQOLdD and its
					// result is written directly, without the byte loop.
					KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20258), NAI9tdlE3DVDGZQOLdD(NH5PEHVwbD), "");
				}
				else
				{
					KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20258), NH5PEHVwbD.ToString(), "");
				}

				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20280), M4nPKVW1mU.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20322), xL8Pz03Jc2.ToString(), "");

				// Starts the flattened settings string. If the dictionary behind DVD5xtwGXE has no
				// entries, the loop body never runs and the string stays "" before the final
				// replacement.
				string settingsText = "";
				// The enumerator comes from LXWjS4lo63yHn34HmGF applied to DVD5xtwGXE and is read
				// as an IDictionaryEnumerator. Key and value are therefore taken from separate
				// accessors on each step.
				IDictionaryEnumerator settingsEnumerator = (IDictionaryEnumerator)LXWjS4lo63yHn34HmGF(DVD5xtwGXE);
				while (EnumeratorMoveNext(settingsEnumerator))
				{
					// Five parts are concatenated per entry: the text so far, the escaped key, the
					// separator at index 14108, the escaped value and the separator again. Two
					// entries give key1 S value1 S key2 S value2 S, where S is that separator.
					string[] parts = new string[5];
					parts[0] = settingsText;
					// The key string goes through two replacements. The first swaps the string at
					// 10122 for the one at 20350. The second swaps the separator string at 14108
					// for the one at 20366. Replacing the separator inside keys means the
					// separators added in this loop are the ones that split the entries.
					parts[1] = (string)Jah3BjlnShavwcehyqm(Jah3BjlnShavwcehyqm(LLlVL9ljJa6vrljAst0(settingsEnumerator).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10122), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20350)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20366));
					parts[2] = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108);
					// The value gets the same two replacements as the key, in the same order. Keys
					// and values are therefore escaped identically. Reordering the two calls would
					// change the output wherever the replacement strings overlap.
					parts[3] = (string)Jah3BjlnShavwcehyqm(Jah3BjlnShavwcehyqm(k0SaiYl3BlCDoa5ECQu(settingsEnumerator).ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10122), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20350)), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20366));
					parts[4] = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108);
					// The text is rebuilt from scratch on each pass by concatenating the parts
					// array. Earlier entries stay at the front in enumeration order.
					settingsText = (string)ConcatArray(parts);
				}
				// One more replacement runs over the whole flattened string after the loop. It
				// also affects the separators added between entries, not only the escaped keys and
				// values.
				settingsText = (string)Jah3BjlnShavwcehyqm(settingsText, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20382), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20388));
				// The flattened settings are stored under a single key in the first section.
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20394), settingsText, "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20452), YmJ56deveR.ToString(), "");
				// The first section is handed over only after all of its entries, including the
				// identifier and settings, have been added.
				RUNvpWlLUZboRl4fWKL(UKgeMsltqgqfkMYhgd0(result), section);

				// Second section. Reusing the local variable is fine because the previous section
				// object was already passed on.
				section = new IniSection(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20516));
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20546), ivY5JpAVOi.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20596), fn25dCh9fM.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20646), JRB5Ygn1eD.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20698), EkX536Jy8P.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20750), frL5GFLUud.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20812), G2p5MEiQyo.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20880), k1A5m9phWh.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(20944), qDH5DGuT5n.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21010), w4h5leys36.ToString(), "");
				// The field Iba59UlV2F is written here and again further down under a different
				// key, so both keys always hold the same value.
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21096), Iba59UlV2F.ToString(), "");
				// A constant false is written here, so this entry always reads "False" whatever
				// the record holds.
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21154), false.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21198), v1M55n2THs.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21236), O9Q5f1v9n2.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21274), ety5O0C1h1.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21316), TJn5LUCPCu.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21354), Iba59UlV2F.ToString(), "");
				// The date field Pxn5W1Agl4 is split into year, month and day. Each part is
				// formatted with a looked-up format string, with month and day sharing one format,
				// and the three strings are combined by h3WqbJlM5MCWD1DbGPo. The same date is
				// written again later under another key.
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21396), h3WqbJlM5MCWD1DbGPo(Pxn5W1Agl4.Year.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13288)), Pxn5W1Agl4.Month.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13296)), Pxn5W1Agl4.Day.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13296))), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21456), oaS5nyrDbj.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21504), mOc5R53C6g.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21560), jiw5Td43Fu.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21634), Sxw5btjFuK.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21678), UTf5BTMSxm.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21722), xKN54m6ebH.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21764), j7h50hLJ6r.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21816), OWO5iomdCj.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21884), V9151QvaO8.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21932), wSf52spvxD.ToString(), "");
				// Same date field and same formatting as above, so this key duplicates that
				// earlier date entry.
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(21990), h3WqbJlM5MCWD1DbGPo(Pxn5W1Agl4.Year.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13288)), Pxn5W1Agl4.Month.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13296)), Pxn5W1Agl4.Day.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13296))), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22034), cCB57oOEes.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22108), L755eR2Ky1.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22194), jOp5ghoKjW.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22256), XMu5oNH9mv.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22328), GKR5tQHnY6.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22408), dOj5rU96iO.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22458), mf65vXss30.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22512), Dmf5cY7SW6.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22562), Cl65XCFC5t.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22612), gm95pgJgga.ToString(), "");
				// A second date field, nQM5CeSyAo, is formatted the same way as Pxn5W1Agl4, with
				// year, month and day passed separately to h3WqbJlM5MCWD1DbGPo.
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22676), h3WqbJlM5MCWD1DbGPo(nQM5CeSyAo.Year.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13288)), nQM5CeSyAo.Month.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13296)), nQM5CeSyAo.Day.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13296))), "");
				// The second section is handed over once its last date entry is in place.
				RUNvpWlLUZboRl4fWKL(UKgeMsltqgqfkMYhgd0(result), section);

				// Third and last section.
				section = new IniSection(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22726));
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22744), Hw55HW6w2R.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22778), EPp5ZHxrqK.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22820), A6Z5qeyZwa.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22870), d015Uj3dJp.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22910), mwE5IehZUo.ToString(), "");
				// Another key written with a fixed empty value.
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(22960), "", "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23032), vsP5w7PcVW.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23084), NVP5FxQ7Ae.ToString(), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23132), Dot5a08mi2.ToString(), "");
				// These two fields are turned into text through RXthoWlH3U8EC0Jjw5B instead of
				// ToString, so their written form comes from that call.
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23196), RXthoWlH3U8EC0Jjw5B(pr15ugqCG8), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23256), RXthoWlH3U8EC0Jjw5B(eti5sRt0RW), "");
				KuUK6Fl4HXM4Z6TF0q1(section, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(23312), FGK5SYU0x4.ToString(), "");
				// The third section is handed over, and after that call the document contains all
				// the entries this method writes.
				RUNvpWlLUZboRl4fWKL(UKgeMsltqgqfkMYhgd0(result), section);

				// The same document object that received the three sections is returned. Callers
				// get a fresh document on each call, because a new one is created at the start.
				return result;
			}
		}
	}
}
