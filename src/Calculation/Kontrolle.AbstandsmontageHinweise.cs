/*
 * Checks the Abstandsmontage settings against the loads and builds the list of notes printed with
 * a result. checkAbstandsmontage adds messages to evm.MeldungenListe and returns false when any
 * rule fails. Its single-anchor, one-axis and nonmetallic rules also clear the shared
 * boolKraefteRechnen flag. getHinweise rebuilds mvm.HinweisListe on every call, so the order of
 * its checks is the printed order of the notes. The helpers at the end measure a point's distance
 * from a line and test whether a point lies in a polygon.
 */
using AnchorDesign.Backend;
using System;
using System.Collections.Generic;
using System.Linq;
using Media3D = System.Windows.Media.Media3D;

namespace AnchorDesign.Calculation
{
	public abstract partial class Kontrolle
	{
		/// <summary>
		/// mvm and ivm are read once when the class is initialized, so they keep pointing at the
		/// view models that existed at that moment.
		/// </summary>
		private static View.ViewModels.MainViewModel mvm = MainWindow.mainViewModel;
		private static View.ViewModels.InputViewModel ivm = mvm.InputViewModel;
		/// <summary>
		/// boolKraefteRechnen starts true; checkAbstandsmontage sets it to false for the
		/// single-anchor, one-axis and nonmetallic-part rules.
		/// </summary>
		private static bool boolKraefteRechnen = true;
		/// <summary>
		/// These three flags record which action types exist; getHinweise reads statLFvorhanden to
		/// decide on the missing-static-action note.
		/// </summary>
		private static bool statLFvorhanden = false;
		private static bool seisLFvorhanden = false;
		private static bool brandLFvorhanden = false;
		private static List<List<string>> sammlung = new List<List<string>>();
		#region Abstandsmontage-Kontrollen

		/// <summary>
		/// Each failing rule adds its own message, so one call can report several. The
		/// informational notes near the end are added only while success is still true.
		/// </summary>
		private static bool checkAbstandsmontage(ref View.ViewModels.ErgebnisViewModel evm)
		{
			bool success = true;

			// For Abstandsmontage IDs above 1, a moment about x or y needs at least two anchors.
			// If all anchors lie on one line, the moment must act along that line.
			if (ivm.AbstandsmontageSelectedItem.ID > 1)
			{
				if (!ivm.SelectedEinwirkungen.MydSP.Equals(0.0) || !ivm.SelectedEinwirkungen.MxdSP.Equals(0.0))
				{
					if (mvm.DuebelListe.Count() == 1)
					{
						evm.MeldungenListe.Add(new Meldungen(30, "Abstandsmontage:::", "Bei_Abstandsmontagen_ohne_vollflaechige_druckfeste_Zwischenschicht_sind_mindestens_zwei_Duebel_in_Richtung_des_angreifenden_Momentes_noetig.",
							"Dies_gilt_auch_wenn_ein_Moment_durch_eine_nicht_in_der_Duebelachse_angreifende_Zugkraft_verursacht_wird."));
						success = false;
						boolKraefteRechnen = false;
					}
					else
					{
						bool err = false;
						double winkelMoment = 0.0;

						// MydSP zero gives pi/2, MxdSP zero gives 0, and otherwise the angle is
						// atan(MxdSP/MydSP). The angle therefore lies in (-pi/2, pi/2], and
						// opposite directions share one angle.
						if (ivm.SelectedEinwirkungen.MydSP.Equals(0.0)) // um x
						{
							winkelMoment = Math.PI / 2;
						}
						else if (ivm.SelectedEinwirkungen.MxdSP.Equals(0.0)) // um y
						{
							winkelMoment = 0;
						}
						else
						{
							winkelMoment = Math.Atan(ivm.SelectedEinwirkungen.MxdSP / ivm.SelectedEinwirkungen.MydSP);
						}

						double startWinkel = 0.0;
						bool paar = true;
						// Every anchor pair is compared with the angle of the first pair (0,1),
						// measured in the X-Z plane of MyPosition. The first mismatch clears paar
						// and ends both loops.
						for (int d = 0; d < mvm.DuebelListe.Count() - 1; d++)
						{
							if (!paar)
							{
								break;
							}

							for (int e = d + 1; e < mvm.DuebelListe.Count(); e++)
							{
								double deltaX = mvm.DuebelListe.ElementAt(d).MyPosition.X - mvm.DuebelListe.ElementAt(e).MyPosition.X;
								double deltaZ = mvm.DuebelListe.ElementAt(d).MyPosition.Z - mvm.DuebelListe.ElementAt(e).MyPosition.Z;
								double winkelDuebelPaar = 0.0;
								// deltaX zero, which includes two coincident anchors, counts as
								// pi/2, and deltaZ zero counts as 0. Anchors at X 0, 100 and 200
								// with equal Z all give 0.
								if (deltaX.Equals(0.0))
								{
									winkelDuebelPaar = Math.PI / 2;
								}
								else if (deltaZ.Equals(0.0))
								{
									winkelDuebelPaar = 0;
								}
								else
								{
									winkelDuebelPaar = Math.Atan(deltaZ / deltaX);
								}

								if (d == 0 & e == 1)
								{
									startWinkel = winkelDuebelPaar;
								}

								// Angles are compared exactly, without a tolerance.
								if (!startWinkel.Equals(winkelDuebelPaar))
								{
									paar = false;
								}

								if (!paar)
								{
									break;
								}
							}
						}

						// err marks the allowed layouts: anchors not all on one line, or on one
						// line parallel to the moment. A row along X (angle 0) passes with only
						// MydSP set (winkelMoment 0) and fails with only MxdSP set (pi/2).
						if (!paar)
						{ // sind alle Duebel auf einer Achse?
							err = true;
						}
						else if (startWinkel.Equals(winkelMoment))
						{ // sind alle Duebel auf einer Achse parallel auf der Momentenachse?
							err = true;
						}

						if (!err)
						{
							evm.MeldungenListe.Add(new Meldungen(30, "Abstandsmontage:::", "Liegen_bei_einer_Abstandsmontage_ohne_vollflaechige_druckfeste_Zwischenschicht_alle_Duebel_auf_einer_Achse_erzeugt_eine_Momentenbeanspruchung_"
								+ "die_nicht_parallel_zu_dieser_Achse_verlauft_ein_instabiles_System.", ""));
							success = false;
							boolKraefteRechnen = false;
						}
					}
				}
			}

			// Nonmetallic parts with ID 0 or 1 may carry no moment. The moments are rounded to
			// four decimals first, so 0.00004 counts as zero.
			if (ivm.NichtmetallChecked && ivm.AbstandsmontageSelectedItem.ID < 2)
			{
				if (!Math.Round(ivm.SelectedEinwirkungen.MxdSP, 4).Equals(0.0) || !Math.Round(ivm.SelectedEinwirkungen.MydSP, 4).Equals(0.0))
				{
					evm.MeldungenListe.Add(new Meldungen(30, "Abstandsmontage:::", "Nichtmetallische_Anbauteile_koennen_keine_Momente_in_x_und_yRichtung_uebertragen.",
						"Dies_gilt_auch_wenn_ein_Moment_durch_eine_nicht_in_der_Duebelachse_angreifende_Zugkraft_verursacht_wird."));
					success = false;
					boolKraefteRechnen = false;
				}
			}

			// ID 2 rejects any compression load; this rule returns false but leaves
			// boolKraefteRechnen unchanged.
			if (ivm.AbstandsmontageSelectedItem.ID == 2 && ivm.SelectedEinwirkungen.DrucklastVorhanden)
			{
				evm.MeldungenListe.Add(new Meldungen(30, "Abstandsmontage:::", "Bei_diesem_Typ_der_Abstandsmontage_duerfen_in_keinem_Lastfall_Druckkraefte_auf_die_Duebel_wirken.",
					"Dies_gilt_auch_wenn_ein_Moment_durch_eine_nicht_in_der_Duebelachse_angreifende_Zugkraft_verursacht_wird."));
				success = false;
			}

			// Seismic action Id 1 with shear fails for every ID above 1, and for ID 1 only when
			// Bedingung6223Checked is not set.
			if (ivm.AbstandsmontageSelectedItem.ID > 1)
			{
				if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1 && ivm.SelectedEinwirkungen.QuerlastVorhanden)
				{
					evm.MeldungenListe.Add(new Meldungen(30, "Befestigungen_unter_seismischer_Beanspruchung_mit_Querkraft_mit_Hebelarm_sind_nicht_durch_das_Bemessungsverfahren_abgedeckt.", false, "", false, ""));
					success = false;
				}
			}
			else if (ivm.AbstandsmontageSelectedItem.ID == 1 && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1 && ivm.SelectedEinwirkungen.QuerlastVorhanden && !ivm.Bedingung6223Checked)
			{
				evm.MeldungenListe.Add(new Meldungen(30, "Befestigungen_unter_seismischer_Beanspruchung_mit_Querkraft_mit_Hebelarm_sind_nicht_durch_das_Bemessungsverfahren_abgedeckt.", false, "", false, ""));
				success = false;
			}

			// These notes for IDs 3, 4 and 0 only inform and do not change the returned value.
			if (success && ivm.AbstandsmontageSelectedItem.ID == 3 && ivm.SelectedEinwirkungen.DrucklastVorhanden)
			{
				evm.MeldungenListe.Add(new Meldungen(1, "Fuer_die_auf_Druck_beanspruchten_Duebel_sind_alle_erforderlichen_Nachweise_zusaetzlich_zu_fuehren.", false, "", false, ""));
			}

			if (success && ivm.AbstandsmontageSelectedItem.ID == 4 && ivm.SelectedEinwirkungen.DrucklastVorhanden)
			{
				evm.MeldungenListe.Add(new Meldungen(1, "Fuer_die_auf_Druck_beanspruchte_Huelse_sind_alle_erforderlichen_Nachweise_zusaetzlich_zu_fuehren.", false, "", false, ""));
			}

			if (success && ivm.AbstandsmontageSelectedItem.ID == 0 && ivm.SelectedEinwirkungen.QuerlastVorhanden
				&& ivm.SelectedAnchorType.AnkerID == 81000 && ivm.SelectedKopfform.KopfformID == 6)
			{
				evm.MeldungenListe.Add(new Meldungen(1, "Bei_der_Ausfuehrung_mit_Muffe_ist_bei_vorhandener_Querlast_ein_Nachweis_fuer_Querlast_mit_Hebelarm_zu_fuehren!", true,
					"Bitte_ergaenzen_Sie_die_entsprechenden_Eingaben_unter_Duebelbiegung.", false, ""));
			}

			return success;
		}

		#endregion

		/// <summary>
		/// Clears and refills mvm.HinweisListe for printingEinwirkung. The list ends with the
		/// disclaimer, a blank spacer and the reference lines [1] and [2].
		/// </summary>
		public static void getHinweise(Einwirkungen printingEinwirkung)
		{
			mvm.HinweisListe.Clear();
			if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 1)
			{
				mvm.HinweisListe.Add(new Meldungen(0, "Die_vollstaendigen_Nachweise_finden_Sie_im_detaillierten_Ausdruck.", false, "", false, ""));
			}

			// The wet-borehole note appears for a nonzero Bohrlochart Id together with an anchor
			// material ID below 500.
			if (ivm.SelectedBohrlochart.Id > 0 && MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID < 500)
			{
				mvm.HinweisListe.Add(new Meldungen(1, "In_feuchten_oder_wassergefuellten_Bohrloechern_wird_der_Einsatz_von_EdelstahlAnkern_empfohlen.", "", ""));
			}

			// The reduced fixture-thickness notes need a positive Av_tfixminred and a DimtText
			// below Av_tfixmin. AnkerID 63000 gets two notes; 41000, 42000 and 43000 get one.
			if (mvm.SelectedAnchor.Av_tfixminred > 0.0 && ivm.DimtText < mvm.SelectedAnchor.Av_tfixmin)
			{
				if (ivm.SelectedAnchorType.AnkerID == 63000)
				{
					mvm.HinweisListe.Add(new Meldungen(0, "Die_Anbauteildicke_darf_abhaengig_von_der_Querlast_bis_auf_die_Dicke_der_Senkscheibe_reduziert_werden.", false, "", false, ""));
					mvm.HinweisListe.Add(new Meldungen(0, "Bei_Anwendung_der_reduzierten_Anbauteildicke_ist_nachzuweisen_dass_die_vorhandene_Querlast_vollstaendig_in_die_Distanzhuelse_eingeleitet_werden_kann", false, "", false, ""));
				}
				else if (ivm.SelectedAnchorType.AnkerID == 41000 || ivm.SelectedAnchorType.AnkerID == 42000 || ivm.SelectedAnchorType.AnkerID == 43000)
				{
					mvm.HinweisListe.Add(new Meldungen(0, "Die_Anbauteildicke_kann_bis_zum_Wert_der_Vorsteckmontage_reduziert_werden_wenn_die_Querlast_mit_Hebelarm_bemessen_wird.", false, "", false, ""));
				}
			}

			mvm.HinweisListe.Add(new Meldungen(0, "Der_Nachweis_der_Tragfaehigkeit_des_als_Ankergrund_dienenden_Bauteils_ist_nach_1_Anhang_A_zu_fuehren.", false, "", false, ""));

			bool statLFdruckLastVorhanden = false;
			// statLFdruckLastVorhanden becomes true if any entry in EinwirkungenListe has a
			// positive SummeDrucklast, whatever its action type. The ID 3 and ID 4 notes further
			// down read it.
			for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
			{
				var NZquer = ivm.EinwirkungenListe[i].Ergebnis.ZugkraefteVorhanden;
				var QZquer = ivm.EinwirkungenListe[i].Ergebnis.QuerkraefteVorhanden;
				var Druck = ivm.EinwirkungenListe[i].Ergebnis.SummeDrucklast;
				if (Druck > 0.0)
				{
					statLFdruckLastVorhanden = true;
				}
			}

			if (!statLFvorhanden)
			{
				mvm.HinweisListe.Add(new Meldungen(1, "Es_wurden_keine_statischen_quasistatischen_Einwirkungen_eingegeben.", false,
					"Der_Nachweis_unter_statischer_quasistatischer_Einwirkung_ist_zusaetzlich_erforderlich.", false, ""));
			}
			// These notes follow the action being printed, not ivm.SelectedEinwirkungen.
			if (printingEinwirkung.SelectedEinwirkung.Id == 1)
			{
				mvm.HinweisListe.Add(new Meldungen(1, "Der_Nachweis_der_Verankerung_unter_seismischen_Einwirkungen_wird_ohne_Anforderungen_an_die_Duktilitaet_der_Anker_durchgefuehrt.", "", ""));
			}

			if (printingEinwirkung.SelectedEinwirkung.Id == 1 && !ivm.GapFilled && mvm.SelectedAnchor.Property_seismic && MainWindow.mainViewModel.SelectedAnchor.Av_Montage != 1)
			{
				mvm.HinweisListe.Add(new Meldungen(1, "Die_Verankerung_ist_nur_für_nichttragende_Bauteile_in_untergeordneten_weniger_kritischen_Anwendungen_erlaubt.", "Bei_Verankerungen_von_tragenden_Bauteilen_unter_seismischer_Beanspruchung_ist_der_Ringspalt_zu_verfuellen.", ""));
			}

			if (printingEinwirkung.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 0 && ivm.AnzahlRaender > 1)
			{
				mvm.HinweisListe.Add(new Meldungen(1, "Die_Bemessung_setzt_voraus_dass_eine_mehrseitige_Brandbeanspruchung_am_Befestigungspunkt_konstruktiv_verhindert_wird.", false, "", false, ""));
			}

			if (mvm.SelectedAnchor.Property_Kap73 && ivm.SelectedBemessungsverfahren.Id != 2)
			{
				mvm.HinweisListe.Add(new Meldungen(0, "Befestigungen_mit_Verankerungstiefen_hef40mm_sind_auf_die_Verwendung_statisch_unbestimmter_Bauteile_unter_Innenraumbedingungen_beschraenkt.", false,
					"Die_Lastuebertragung_im_Falle_des_Ausfalls_auf_andere_Befestigungsmittel_muss_bei_der_Lastermittlung_beruecksichtigt_werden.", false, ""));
			}

			// For design method Id 2 with SelectedRedundantLimit Id 0, the printed minimum is 4
			// fixing points when FgEd exceeds 2.0 and 3 otherwise; any other limit prints
			// UserAnzahln1Text as entered.
			if (ivm.SelectedBemessungsverfahren.Id == 2)
			{
				if (ivm.SelectedRedundantLimit.Id == 0)
				{
					if (printingEinwirkung.Ergebnis.FgEd > 2.0)
					{
						mvm.HinweisListe.Add(new Meldungen(0, "mind_ph_Befestigungspunkte::" + 4, false, "", false, ""));
					}
					else
					{
						mvm.HinweisListe.Add(new Meldungen(0, "mind_ph_Befestigungspunkte::" + 3, false, "", false, ""));
					}
				}
				else
				{
					mvm.HinweisListe.Add(new Meldungen(0, "mind_ph_Befestigungspunkte::" + ivm.UserAnzahln1Text, false, "", false, ""));
				}
				mvm.HinweisListe.Add(new Meldungen(0, "Die_Grenzwerte_fuer_redundante_nichttragende_Systeme_koennen_in_den_entsprechenden_nationalen_Anhaengen_abweichen.", false, "", false, ""));
			}
			if (ivm.AbstandsmontageSelectedItem.ID == 1 && ivm.Bedingung6223Checked)
			{
				mvm.HinweisListe.Add(new Meldungen(0, "Die_Bemessung_setzt_eine_raue_Betonoberfläche...", false, "", false, ""));
			}
			// Unlike checkAbstandsmontage, these two notes look at compression in any action and
			// are not tied to a passed check.
			if (ivm.AbstandsmontageSelectedItem.ID == 3 & statLFdruckLastVorhanden)
			{
				mvm.HinweisListe.Add(new Meldungen(0, "Fuer_die_auf_Druck_beanspruchten_Duebel_sind_alle_erforderlichen_Nachweise_zusaetzlich_zu_fuehren.", false, "", false, ""));
			}
			if (ivm.AbstandsmontageSelectedItem.ID == 4 & statLFdruckLastVorhanden)
			{
				mvm.HinweisListe.Add(new Meldungen(0, "Fuer_die_auf_Druck_beanspruchte_Huelse_sind_alle_erforderlichen_Nachweise_zusaetzlich_zu_fuehren.", false, "", false, ""));
			}
			if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.SelectedEinwirkung.Id != 1 && ivm.AbstandsmontageSelectedItem.ID > 0)
			{
				mvm.HinweisListe.Add(new Meldungen(0, "Befestigungen_bei_denen_die_Querlast_mit_einem_Hebelarm_einwirkt_werden_gemaeß_3_nachgewiesen.", false, "", false, ""));
			}

			if (ivm.AbstandsmontageSelectedItem.ID == 3)
			{
				if (MainWindow.mainViewModel.SelectedAnchor.Property_AMKonterungAmBetonMoeglich)
				{
					mvm.HinweisListe.Add(new Meldungen(1, "Bei_Abstandsmontage_mit_Kontermutter_am_Untergrund_ist_ein_Gewinde_bis_zur_Oberflaeche_notwendig.", false, "", false, ""));
				}

				// ID 3 needs room for two nuts, so a nut height of 8 requires AbstandEText of at
				// least 17. ID 2 below needs room for only one nut height.
				if (MainWindow.mainViewModel.InputViewModel.AbstandEText < MainWindow.mainViewModel.SelectedAnchor.Av_Mutterhoehe * 2.0 + 1.0)
				{
					mvm.HinweisListe.Add(new Meldungen(1, "Der_Abstand_zwischen_Betonoberflaeche_und_Unterkante_Stahlplatte_ist_fuer_zwei_Muttern_nicht_ausreichend.", false, "", false, ""));
				}
			}
			if (ivm.AbstandsmontageSelectedItem.ID == 2 && MainWindow.mainViewModel.InputViewModel.AbstandEText < MainWindow.mainViewModel.SelectedAnchor.Av_Mutterhoehe)
			{
				mvm.HinweisListe.Add(new Meldungen(1, "Der_Abstand_zwischen_Betonoberflaeche_und_Unterkante_Stahlplatte_ist_fuer_eine_Kontermutter_nicht_ausreichend.", false, "", false, ""));
			}

			// The cover note needs Betonzustand Id 0, Randbewehrung Id 2 and Av_hef of at least
			// 2.5 times BetondeckungText.
			if (ivm.SelectedBetonZustand.Id == 0 && ivm.SelectedRandbewehrung.Id == 2 && mvm.SelectedAnchor.Av_hef >= (2.5 * ivm.BetondeckungText))
			{
				mvm.HinweisListe.Add(new Meldungen(0, "Die_Bemessung_ist_nur_gueltig_wenn_die_Verankerungstiefe_mindestens_dem_xfachen_Wert_der_Betondeckung_der_Randbewehrung_entspricht.", false, "", false, ""));
			}

			if (printingEinwirkung.SelectedEinwirkung.Id < 2)
			{
				mvm.HinweisListe.Add(new Meldungen(0, "Die_Temperaturbereiche_sind_in_2_geregelt.", false, "", false, ""));
			}
			// A StatusVdc of zero or below, including -1, adds no edge-failure note.
			if (printingEinwirkung.Ergebnis.StatusVdc > 0.0)
			{
				mvm.HinweisListe.Add(new Meldungen(0, "Fuer_den_Nachweis_Betonkantenbruch_sind_in_den_genannten_Richtlinien_nicht_alle_Lastfaelle", false,
					"Diese_Faelle_werden_ingenieurmaeßig_nach_dem_aktuellen_Stand_der_Technik_bemessen.", false, ""));
			}

			if (mvm.SelectedAnchor.Property_Innengewinde)
			{
				string festigkeitsklasse = "";
				// AnkerID 92000 and 41000 take the class from the material: ID 500 or more gives
				// 70, lower IDs give 8.8. Other anchors map the steel strength ID, so 580 gives
				// 5.8 and any unlisted ID falls back to 70.
				if (ivm.SelectedAnchorType.AnkerID == 92000 || ivm.SelectedAnchorType.AnkerID == 41000)
				{
					if (ivm.SelectedAnchorMaterial.AnkermaterialID >= 500)
					{
						festigkeitsklasse = "70 (EN ISO 3506)";
					}
					else
					{
						festigkeitsklasse = "8.8 (EN ISO 898 - 1/2)";
					}
				}
				else
				{
					switch (ivm.SelectedAnchorStrength.StahlfestigkeitID)
					{
						case 460: festigkeitsklasse = "4.6 (EN ISO 898 - 1/2)"; break;
						case 480: festigkeitsklasse = "4.8 (EN ISO 898 - 1/2)"; break;
						case 560: festigkeitsklasse = "5.6 (EN ISO 898 - 1/2)"; break;
						case 580: festigkeitsklasse = "5.8 (EN ISO 898 - 1/2)"; break;
						case 880: festigkeitsklasse = "8.8 (EN ISO 898 - 1/2)"; break;
						case 80: festigkeitsklasse = "80 (EN ISO 3506)"; break;
						default: festigkeitsklasse = "70 (EN ISO 3506)"; break;
					}
				}

				mvm.HinweisListe.Add(new Meldungen(0, "Anforderung_an_die_Befestigungsschraube_bzw_Gewindestange", false, "", false, ""));
				mvm.HinweisListe.Add(new Meldungen(0, "Festigkeitsklasse_ph::" + festigkeitsklasse, false, "", false, ""));
				mvm.HinweisListe.Add(new Meldungen(0, "Bruchdehnung_ph:: > 8 %", false, "", false, ""));
				mvm.HinweisListe.Add(new Meldungen(0, "minimale_Einschraubtiefe_ph::" + mvm.SelectedAnchor.Av_Lig, false, "", false, ""));
				// Only ID 2 adds the note on securing the rod against turning out.
				if (ivm.AbstandsmontageSelectedItem.ID == 2)
				{
					mvm.HinweisListe.Add(new Meldungen(0, "Die_Gewindestange_oder_Schraube_muss_gegen_Herausdrehen_gesichert_sein.", false, "", false, ""));
				}
			}

			mvm.HinweisListe.Add(new Meldungen(0, "Die_Eingaben_und_Ergebnisse_sind_durch_den_verantwortlichen_Planer_zu_kontrollieren_und_auf_Plausibiltaet_anhand_geltender_Normen_und_Bewertungen_zu_pruefen.", false, "Bitte_beachten_Sie_den_Haftungsausschluss_in_den_Lizenzbedingungen_der_Software.", false, ""));
			mvm.HinweisListe.Add(new Meldungen(0, " ", false, "", false, ""));

			// [1] is the anchor's Av_EAD text. [2] depends on the design method, and no [2] line
			// is added for Ids other than 1 and 2.
			mvm.HinweisListe.Add(new Meldungen(0, "[1] " + mvm.SelectedAnchor.Av_EAD, false, "", false, ""));

			if (ivm.SelectedBemessungsverfahren.Id == 1)
			{
				mvm.HinweisListe.Add(new Meldungen(0, "[2]", false, "Deutscher_Ausschuss_fuer_Stahlbeton_Heft_615", false, ""));
			}
			if (ivm.SelectedBemessungsverfahren.Id == 2)
			{
				mvm.HinweisListe.Add(new Meldungen(0, "[2]", false, "CEN/TR 17079:2018", false, ""));
			}
		}

		#region gebraucht 
		// Distanz
		private static double distPunktGerade(Backend.Point2D geradeA, Backend.Point2D geradeB, Backend.Point2D punktQ)
		{
			// Returns the distance of punktQ from the infinite line through geradeA and geradeB:
			// the length of the cross product of direction and offset, divided by the direction
			// length. Example: A (0,0), B (10,0), Q (3,4) give cross (0,0,40), and 40/10 = 4. A
			// and B must differ, because their distance is the divisor.
			Media3D.Point3D dirv = new Media3D.Point3D(geradeB.X - geradeA.X, geradeB.Y - geradeA.Y, 0.0);
			Media3D.Point3D n1 = new Media3D.Point3D(punktQ.X - geradeA.X, punktQ.Y - geradeA.Y, 0.0);
			Media3D.Point3D temp = new Media3D.Point3D(dirv.Y * n1.Z - dirv.Z * n1.Y, dirv.Z * n1.X - dirv.X * n1.Z, dirv.X * n1.Y - dirv.Y * n1.X);
			double distlinie = Math.Sqrt(Math.Pow(dirv.X, 2) + Math.Pow(dirv.Y, 2) + Math.Pow(dirv.Z, 2));
			return Math.Sqrt(Math.Pow(temp.X, 2) + Math.Pow(temp.Y, 2) + Math.Pow(temp.Z, 2)) / distlinie;
		}
		// Distanz
		private static double distPunktGerade(Media3D.Point3D geradeA, Media3D.Point3D geradeB, Media3D.Point3D punktQ)
		{
			// Same formula in three dimensions, with Z taken from the points instead of being set
			// to 0.
			Media3D.Point3D dirv = new Media3D.Point3D(geradeB.X - geradeA.X, geradeB.Y - geradeA.Y, geradeB.Z - geradeA.Z);
			Media3D.Point3D n1 = new Media3D.Point3D(punktQ.X - geradeA.X, punktQ.Y - geradeA.Y, punktQ.Z - geradeA.Z);
			Media3D.Point3D temp = new Media3D.Point3D(dirv.Y * n1.Z - dirv.Z * n1.Y, dirv.Z * n1.X - dirv.X * n1.Z, dirv.X * n1.Y - dirv.Y * n1.X);
			double distlinie = Math.Sqrt(Math.Pow(dirv.X, 2) + Math.Pow(dirv.Y, 2) + Math.Pow(dirv.Z, 2));
			return Math.Sqrt(Math.Pow(temp.X, 2) + Math.Pow(temp.Y, 2) + Math.Pow(temp.Z, 2)) / distlinie;
		}
		// Ist Punkt in Feld ?
		public static bool ContainsPoint2D(Backend.Point2D Point2D, List<Backend.Point2D> points)
		{
			// Ray-crossing test: num starts at -1, and each edge multiplies it by -1 for a
			// crossing, 0 for a point on the edge and 1 otherwise. An odd crossing count or a
			// boundary point therefore gives num >= 0. Inside a square, one crossing turns -1 into
			// 1 (true); outside, zero or two crossings leave -1 (false).
			double num = -1.0;
			List<Backend.Point2D> list = new List<Backend.Point2D>();
			list.AddRange(points);
			// Appending the first point closes the polygon so the last edge is tested as well;
			// points needs at least one entry.
			list.Add(points[0]);
			for (int i = 0; i < list.Count - 1; i++)
			{
				num *= (double)Kontrolle.ContainsPoint2DInternal(Point2D, list[i], list[i + 1]);
			}
			return num >= 0.0;
		}

		// Ist Punkt in Feld ?
		private static int ContainsPoint2DInternal(Backend.Point2D A, Backend.Point2D B, Backend.Point2D C)
		{
			// Classifies edge B-C against a ray from A toward positive X. An edge lying on A's
			// horizontal line returns 0 when A lies between its ends and 1 otherwise.
			if (Kontrolle.dEquals(A.Y, B.Y) && Kontrolle.dEquals(A.Y, C.Y))
			{
				if ((B.X <= A.X && A.X <= C.X) || (C.X <= A.X && A.X <= B.X))
				{
					return 0;
				}
				return 1;
			}
			else
			{
				// Putting B below C lets one half-open rule (A.Y above B.Y and at most C.Y) count
				// a vertex shared by two edges only once.
				if (B.Y > C.Y)
				{
					Backend.Point2D point2D = B;
					B = C;
					C = point2D;
				}
				if (Kontrolle.dEquals(A.Y, B.Y) && Kontrolle.dEquals(A.X, B.X))
				{
					return 0;
				}
				if (A.Y <= B.Y || A.Y > C.Y)
				{
					return 1;
				}
				// num is the cross product (B-A)x(C-A). With B below and C above A, a positive
				// value places the edge to the right of A, so the ray crosses it and -1 is
				// returned; zero means A lies on the edge. Example: A (0,0), B (1,-1), C (1,1)
				// give 1·1 - (-1)·1 = 2.
				double num = (B.X - A.X) * (C.Y - A.Y) - (B.Y - A.Y) * (C.X - A.X);
				if (num > 0.0)
				{
					return -1;
				}
				if (num < 0.0)
				{
					return 1;
				}
				return 0;
			}
		}

		// Ist Zahl gleich ?
		private static bool dEquals(double d1, double d2)
		{
			// Treats two values as equal when they differ by at most 1E-36.
			return d1 <= d2 + 1E-36 && d1 >= d2 - 1E-36;
		}
		#endregion
	}
}
