/*
 * Fills the approval values for two anchor variants into fields of the partial class
 * Zulassungswerte, reading the user's choices from MainWindow.mainViewModel and its
 * InputViewModel. Both methods follow the same order. They set identity strings and capability
 * flags, may force the drill type to 0, and call getWerte_A or getWerte_IG. They then choose
 * bond-strength pairs by drill type (Bohrertyp), ankerDimensionId and the 100-year option, and set
 * the installation factor, sustained-load factors and the concrete-strength exponents.
 * setVMEplus_A also fills the seismic values. Bohrertyp is written on the shared view model before
 * it is read, so moving the reset after the tables would change which tables are used.
 */
using System.Collections.Generic;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Sets the values for the variant with dimension ids 1 to 8. The steps must run in this
        /// order: the drill-type reset and getWerte_A come first, av_gammaInstN must be set before
        /// the seismic copies near the end read it, and the C2 flags are recomputed from scratch on
        /// every call. Each value list built here holds two entries, the same count as av_LTemp and
        /// av_KTemp.
        /// </summary>
        private void setVMEplus_A()
        {
            // Both methods write the same identity strings and document references, so the two
            // variants share one approval.
            av_Nummer = "ETA-19/0483";
            av_EAD = "EAD 330499-01-0601 (04/2020)";
            av_NummerUriMKTde = "https://docs.example/approvals/zul_eta_de.pdf";
            av_NummerUriMKTen = "https://docs.example/approvals/zul_eta_en.pdf";
            type_ChemicalAnchor = true;
            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_seismic = true;
            // When Bohrverfahren id 0 is chosen, the drill type is forced to 0 both here and on
            // the shared view model. Every later Bohrertyp test in this method then takes its
            // Bohrertyp == 0 branch, whatever was selected before.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                MainWindow.mainViewModel.Bohrertyp = 0;
            }
            // Fixed cleaning method for this variant; unlike the drill type, it does not depend on
            // any user choice.
            av_ReingungsMethode = 1;
            property_100Jahre = true;
            // When Montageart id 0 is chosen and GapRecChecked is set, gap filling becomes the
            // default and both gap options are switched on in the input view model. This changes
            // the user's inputs, not just local fields. If the condition is false, the inputs are
            // left as they were.
            if (MainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0 && MainWindow.mainViewModel.InputViewModel.GapRecChecked)
            {
                gapDefault = true;
                MainWindow.mainViewModel.InputViewModel.GapFilled = true;
                MainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
            }
            // Diamond drilling is only ever switched on here, never off; with another concrete
            // state the flag keeps its earlier value.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 1)
            {
                property_Diamantbohren = true;
            }
            // getWerte_A runs after the flags above are set and before the values below.
            // Everything assigned after this call takes precedence over any value getWerte_A gives
            // the same field.
            getWerte_A();
            // Installation factor: Bohrlochart id 2 gives 1.2, which rises to 1.4 when Bohrertyp
            // is 1 and the dimension id is above 3. Any other Bohrlochart gives 1.0. Example:
            // Bohrlochart 2, Bohrertyp 1, dimension 5 gives 1.4; the same with dimension 3 gives
            // 1.2.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                av_gammaInstN = 1.2;
                if (MainWindow.mainViewModel.Bohrertyp == 1 && ankerDimensionId > 3)
                {
                    av_gammaInstN = 1.4;
                }
            }
            else
            {
                av_gammaInstN = 1.0;
            }
            // The two temperature lists are fixed and do not depend on dimension or drill type.
            av_LTemp = new System.Collections.Generic.List<double>
            {
                24.0,
                50.0
            };
            av_KTemp = new System.Collections.Generic.List<double>
            {
                40.0,
                72.0
            };
            // av_tauRkucr comes from one of three tables chosen by Bohrertyp: 0, 1, or any other
            // value. Inside each table it is chosen by ankerDimensionId. A dimension id outside 1
            // to 8 matches no case and leaves av_tauRkucr with its previous value.
            if (MainWindow.mainViewModel.Bohrertyp == 0)
            {
                // With Bohrertyp 0 the first value falls from 20.0 to 16.0 and the second from
                // 15.0 to 12.0 as the dimension id goes from 1 to 8.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            20.0,
                            15.0
                        };
                        break;
                    case 2:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            20.0,
                            15.0
                        };
                        break;
                    case 3:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            19.0,
                            15.0
                        };
                        break;
                    case 4:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            19.0,
                            14.0
                        };
                        break;
                    case 5:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            18.0,
                            13.0
                        };
                        break;
                    case 6:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            17.0,
                            13.0
                        };
                        break;
                    case 7:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            16.0,
                            12.0
                        };
                        break;
                    case 8:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            16.0,
                            12.0
                        };
                        break;
                }
            }
            else if (MainWindow.mainViewModel.Bohrertyp == 1)
            {
                // With Bohrertyp 1 the 100-year option selects between two pairs for each
                // dimension. The first value is the same in both, and where the pairs differ the
                // second value is lower with the option checked. Example: dimension 1 gives
                // 15.0/11.0 when checked and 15.0/12.0 when not.
                switch (ankerDimensionId)
                {
                    case 1:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                15.0,
                                11.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                15.0,
                                12.0
                            };
                        }
                        break;
                    case 2:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                14.0,
                                11.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                14.0,
                                12.0
                            };
                        }
                        break;
                    case 3:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                14.0,
                                10.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                14.0,
                                11.0
                            };
                        }
                        break;
                    case 4:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                13.0,
                                10.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                13.0,
                                10.0
                            };
                        }
                        break;
                    case 5:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                12.0,
                                9.5
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                12.0,
                                9.5
                            };
                        }
                        break;
                    case 6:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                12.0,
                                9.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                12.0,
                                9.5
                            };
                        }
                        break;
                    case 7:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                11.0,
                                8.5
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                11.0,
                                9.0
                            };
                        }
                        break;
                    case 8:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                11.0,
                                8.5
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                11.0,
                                9.0
                            };
                        }
                        break;
                }
            }
            else
            {
                // This table is used for any Bohrertyp other than 0 or 1. For dimensions 1 and 4
                // only, Bohrlochart id 2 lowers the first value by 1.0. Example: dimension 1 gives
                // 16.0/14.0 with Bohrlochart 2 and 17.0/14.0 otherwise.
                switch (ankerDimensionId)
                {
                    case 1:
                        if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                16.0,
                                14.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                17.0,
                                14.0
                            };
                        }
                        break;
                    case 2:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            16.0,
                            14.0
                        };
                        break;
                    case 3:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            16.0,
                            14.0
                        };
                        break;
                    case 4:
                        if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                15.0,
                                13.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                16.0,
                                13.0
                            };
                        }
                        break;
                    case 5:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            15.0,
                            13.0
                        };
                        break;
                    case 6:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            14.0,
                            12.0
                        };
                        break;
                    case 7:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            14.0,
                            12.0
                        };
                        break;
                    case 8:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            13.0,
                            11.0
                        };
                        break;
                }
            }
            // av_tauRkcr and av_psi0sus depend on the 100-year option. Dimensions 1 and 2 use a
            // lower pair than all other ids, and the checked option lowers both pairs: 6.5/5.5
            // against 7.0/6.0 for small ids, and 7.5/6.5 against 8.5/7.0 for the rest.
            if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_tauRkcr = new System.Collections.Generic.List<double>
                        {
                            6.5,
                            5.5
                        };
                        break;
                    default:
                        av_tauRkcr = new System.Collections.Generic.List<double>
                        {
                            7.5,
                            6.5
                        };
                        break;
                }
                // With the 100-year option the sustained-load factor is 0.6 for both entries,
                // whatever the drill type.
                av_psi0sus = new System.Collections.Generic.List<double>
                {
                    0.6,
                    0.6
                };
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_tauRkcr = new System.Collections.Generic.List<double>
                        {
                            7.0,
                            6.0
                        };
                        break;
                    default:
                        av_tauRkcr = new System.Collections.Generic.List<double>
                        {
                            8.5,
                            7.0
                        };
                        break;
                }
                // Without the 100-year option the sustained-load factor depends on the drill type.
                // Bohrertyp 1 gives 0.77/0.72, and any other value, including the forced 0, gives
                // 0.8/0.68.
                if (MainWindow.mainViewModel.Bohrertyp == 1)
                {
                    av_psi0sus = new System.Collections.Generic.List<double>
                    {
                        0.77,
                        0.72
                    };
                }
                else
                {
                    av_psi0sus = new System.Collections.Generic.List<double>
                    {
                        0.8,
                        0.68
                    };
                }
            }
            // The exponent is picked by an exact match of Fck against a switch on a double. Only
            // 25, 30, 35, 40, 45 and 50 hit a case; any other value, such as 20 or 32.5, takes the
            // default. Example: Bohrertyp 1 with Fck 30 gives 0.1898, and with Fck 20 gives 0.15.
            if (MainWindow.mainViewModel.Bohrertyp == 1)
            {
                switch (MainWindow.mainViewModel.InputViewModel.Fck)
                {
                    default:
                        av_powPsiC_cr = 0.15;
                        break;
                    case 25.0:
                        av_powPsiC_cr = 0.1758;
                        break;
                    case 30.0:
                        av_powPsiC_cr = 0.1898;
                        break;
                    case 35.0:
                        av_powPsiC_cr = 0.2025;
                        break;
                    case 40.0:
                        av_powPsiC_cr = 0.2016;
                        break;
                    case 45.0:
                        av_powPsiC_cr = 0.1936;
                        break;
                    case 50.0:
                        av_powPsiC_cr = 0.1898;
                        break;
                }
            }
            else
            {
                // For any Bohrertyp other than 1 the same Fck steps map to smaller exponents, with
                // a default of 0.1. Example: Fck 35 gives 0.1209.
                switch (MainWindow.mainViewModel.InputViewModel.Fck)
                {
                    default:
                        av_powPsiC_cr = 0.1;
                        break;
                    case 25.0:
                        av_powPsiC_cr = 0.0887;
                        break;
                    case 30.0:
                        av_powPsiC_cr = 0.0967;
                        break;
                    case 35.0:
                        av_powPsiC_cr = 0.1209;
                        break;
                    case 40.0:
                        av_powPsiC_cr = 0.111;
                        break;
                    case 45.0:
                        av_powPsiC_cr = 0.1063;
                        break;
                    case 50.0:
                        av_powPsiC_cr = 0.104;
                        break;
                }
            }
            // Uncracked concrete uses the same exponent as cracked concrete, so both fields always
            // hold the value chosen just above.
            av_powPsiC_ucr = av_powPsiC_cr;
            // All four seismic flags are set to true first and then only cleared. Because of this,
            // a false left by an earlier call for another anchor cannot carry over into this one.
            property_diameterC1 = true;
            property_diameterC2 = true;
            property_steelC1 = true;
            property_steelC2 = true;
            // Seismic category C2 for steel needs both a suitable material and a suitable
            // strength. Material id 400 always clears it, and any other material keeps it only for
            // strength ids 880, 70 or 80. Example: material 1 with strength 80 keeps the flag;
            // material 400 with 880 clears it.
            if (ankerMaterialId == 400)
            {
                property_steelC2 = false;
            }
            else if (ankerFestigkeitId != 880 && ankerFestigkeitId != 70 && ankerFestigkeitId != 80)
            {
                property_steelC2 = false;
            }
            // Only dimension ids 3 to 6 keep the C2 diameter flag. These are the same ids that get
            // av_tauRkC2 and nonzero displacements further down.
            if (ankerDimensionId < 3 || ankerDimensionId > 6)
            {
                property_diameterC2 = false;
            }
            // The seismic tension values for both categories copy the static steel resistance and
            // its safety factor as they stand after getWerte_A. No reduction is applied to them.
            av_NRks_eq1 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            av_NRks_eq2 = av_NRks;
            av_gammaMsN_eq2 = av_gammaMsN;
            // Both seismic installation factors copy av_gammaInstN, so they must come after the
            // Bohrlochart and drill-type logic above, which sets it.
            av_gammaInst_eq1 = av_gammaInstN;
            av_gammaInst_eq2 = av_gammaInstN;
            // C1 bond strengths are chosen only by dimension: 7.0/6.0 for ids 1 and 2 and 8.5/7.0
            // for the rest. These are the same pairs the non-100-year branch gives av_tauRkcr, but
            // here the 100-year option has no effect.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_tauRkC1 = new System.Collections.Generic.List<double>
                    {
                        7.0,
                        6.0
                    };
                    break;
                default:
                    av_tauRkC1 = new System.Collections.Generic.List<double>
                    {
                        8.5,
                        7.0
                    };
                    break;
            }
            // C2 bond strengths exist only for dimension ids 3 to 6. For any other id av_tauRkC2
            // keeps its previous value, while property_diameterC2 is already false for those ids.
            switch (ankerDimensionId)
            {
                case 3:
                    av_tauRkC2 = new System.Collections.Generic.List<double>
                    {
                        5.8,
                        5.0
                    };
                    break;
                case 4:
                    av_tauRkC2 = new System.Collections.Generic.List<double>
                    {
                        4.8,
                        4.1
                    };
                    break;
                case 5:
                    av_tauRkC2 = new System.Collections.Generic.List<double>
                    {
                        5.0,
                        4.3
                    };
                    break;
                case 6:
                    av_tauRkC2 = new System.Collections.Generic.List<double>
                    {
                        5.1,
                        4.4
                    };
                    break;
            }
            // Seismic shear resistance for both categories is 70 percent of av_V0Rks. Example:
            // av_V0Rks of 20 gives 14 for each.
            av_VRks_eq1 = 0.7 * av_V0Rks;
            av_gammaMsV_eq1 = av_gammaMsV;
            av_VRks_eq2 = 0.7 * av_V0Rks;
            av_gammaMsV_eq2 = av_gammaMsV;
            // Seismic displacements in tension and shear are set per dimension for ids 3 to 6.
            switch (ankerDimensionId)
            {
                case 3:
                    av_deltaNeq = 0.21;
                    av_deltaVeq = 3.1;
                    break;
                case 4:
                    av_deltaNeq = 0.24;
                    av_deltaVeq = 3.4;
                    break;
                case 5:
                    av_deltaNeq = 0.27;
                    av_deltaVeq = 3.5;
                    break;
                case 6:
                    av_deltaNeq = 0.36;
                    av_deltaVeq = 4.2;
                    break;
                // Every other dimension id gets zero displacements, so nothing from an earlier
                // call carries over.
                default:
                    av_deltaNeq = 0.0;
                    av_deltaVeq = 0.0;
                    break;
            }
        }

        /// <summary>
        /// Sets the values for the internal-thread variant, with dimension ids 1 to 15. Ids 10 to
        /// 15 share their bond-strength pairs with groups of ids 1 to 9. It follows the same order
        /// as setVMEplus_A but sets no seismic values. Some of its flags are set only after
        /// getWerte_IG, because they depend on av_MGewinde.
        /// </summary>
        private void setVMEplus_IG()
        {
            av_Nummer = "ETA-19/0483";
            av_EAD = "EAD 330499-01-0601 (04/2020)";
            av_NummerUriMKTde = "https://docs.example/approvals/zul_eta_de.pdf";
            av_NummerUriMKTen = "https://docs.example/approvals/zul_eta_en.pdf";
            type_ChemicalAnchor = true;
            property_crackedConcrete = true;
            // Same drill-type reset as in setVMEplus_A. With Bohrverfahren id 0, every later
            // Bohrertyp test here takes the Bohrertyp == 0 branch.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                MainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_ReingungsMethode = 1;
            // Deeper setting is switched off and the mounting type is fixed to 1 for this variant
            // before its values are loaded.
            property_tieferSetzen = false;
            property_100Jahre = true;
            av_Montage = 1;
            // Variable anchorage depth is only switched on, and only for dimension ids 10 to 15.
            // For ids 1 to 9 the flag keeps its earlier value.
            if (ankerDimensionId > 9)
            {
                property_variableAnchorageDepth = true;
            }
            if (MainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 1)
            {
                property_Diamantbohren = true;
            }
            property_Innengewinde = true;
            // getWerte_IG must run before the av_MGewinde test below, which reads that field after
            // the call.
            getWerte_IG();
            // Gap filling is switched on for every thread size except av_MGewinde 6. In that case
            // the flag is not cleared and keeps its earlier value.
            if (av_MGewinde != 6)
            {
                property_gapFilling = true;
            }
            av_LTemp = new System.Collections.Generic.List<double>
            {
                24.0,
                50.0
            };
            av_KTemp = new System.Collections.Generic.List<double>
            {
                40.0,
                72.0
            };
            // Same installation-factor rule as setVMEplus_A, but the rise to 1.4 applies to
            // dimension ids above 4 except 10 and 11. Example: Bohrlochart 2 with Bohrertyp 1
            // gives 1.4 for ids 5 to 9 and 12 to 15, and 1.2 for ids 1 to 4, 10 and 11.
            if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                av_gammaInstN = 1.2;
                if (MainWindow.mainViewModel.Bohrertyp == 1 && ankerDimensionId > 4 && ankerDimensionId != 10 && ankerDimensionId != 11)
                {
                    av_gammaInstN = 1.4;
                }
            }
            else
            {
                av_gammaInstN = 1.0;
            }
            // Each case groups one or two ids from 1 to 9 with one id from 10 to 15 that shares
            // its pair. Example: ids 1, 2 and 10 all get 20.0/15.0 with Bohrertyp 0. Any id above
            // 15 matches no case and leaves av_tauRkucr unchanged.
            if (MainWindow.mainViewModel.Bohrertyp == 0)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 10:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            20.0,
                            15.0
                        };
                        break;
                    case 3:
                    case 4:
                    case 11:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            19.0,
                            15.0
                        };
                        break;
                    case 5:
                    case 6:
                    case 12:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            19.0,
                            14.0
                        };
                        break;
                    case 7:
                    case 13:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            18.0,
                            13.0
                        };
                        break;
                    case 8:
                    case 14:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            17.0,
                            13.0
                        };
                        break;
                    case 9:
                    case 15:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            16.0,
                            12.0
                        };
                        break;
                }
            }
            else if (MainWindow.mainViewModel.Bohrertyp == 1)
            {
                // With Bohrertyp 1 each group has a pair for the 100-year option and one without
                // it. The first value is the same in both, and where they differ the second value
                // is lower with the option checked.
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 10:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                14.0,
                                11.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                14.0,
                                12.0
                            };
                        }
                        break;
                    case 3:
                    case 4:
                    case 11:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                14.0,
                                10.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                14.0,
                                11.0
                            };
                        }
                        break;
                    case 5:
                    case 6:
                    case 12:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                13.0,
                                10.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                13.0,
                                10.0
                            };
                        }
                        break;
                    case 7:
                    case 13:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                12.0,
                                9.5
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                12.0,
                                9.5
                            };
                        }
                        break;
                    case 8:
                    case 14:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                12.0,
                                9.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                12.0,
                                9.5
                            };
                        }
                        break;
                    case 9:
                    case 15:
                        if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                11.0,
                                8.5
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                11.0,
                                9.0
                            };
                        }
                        break;
                }
            }
            else
            {
                // This table is used for any Bohrertyp other than 0 or 1. Only the group of ids 5,
                // 6 and 12 depends on Bohrlochart: id 2 gives 15.0/13.0, any other gives
                // 16.0/13.0.
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 10:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            16.0,
                            14.0
                        };
                        break;
                    case 3:
                    case 4:
                    case 11:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            16.0,
                            14.0
                        };
                        break;
                    case 5:
                    case 6:
                    case 12:
                        if (MainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                15.0,
                                13.0
                            };
                        }
                        else
                        {
                            av_tauRkucr = new System.Collections.Generic.List<double>
                            {
                                16.0,
                                13.0
                            };
                        }
                        break;
                    case 7:
                    case 13:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            15.0,
                            13.0
                        };
                        break;
                    case 8:
                    case 14:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            14.0,
                            12.0
                        };
                        break;
                    case 9:
                    case 15:
                        av_tauRkucr = new System.Collections.Generic.List<double>
                        {
                            13.0,
                            11.0
                        };
                        break;
                }
            }
            // Same av_tauRkcr and av_psi0sus rules as setVMEplus_A, with id 10 added to the
            // small-dimension group of ids 1 and 2.
            if (MainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 10:
                        av_tauRkcr = new System.Collections.Generic.List<double>
                        {
                            6.5,
                            5.5
                        };
                        break;
                    default:
                        av_tauRkcr = new System.Collections.Generic.List<double>
                        {
                            7.5,
                            6.5
                        };
                        break;
                }
                av_psi0sus = new System.Collections.Generic.List<double>
                {
                    0.6,
                    0.6
                };
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 10:
                        av_tauRkcr = new System.Collections.Generic.List<double>
                        {
                            7.0,
                            6.0
                        };
                        break;
                    default:
                        av_tauRkcr = new System.Collections.Generic.List<double>
                        {
                            8.5,
                            7.0
                        };
                        break;
                }
                // Without the 100-year option the drill type again decides: 0.77/0.72 for
                // Bohrertyp 1, and 0.8/0.68 otherwise.
                if (MainWindow.mainViewModel.Bohrertyp == 1)
                {
                    av_psi0sus = new System.Collections.Generic.List<double>
                    {
                        0.77,
                        0.72
                    };
                }
                else
                {
                    av_psi0sus = new System.Collections.Generic.List<double>
                    {
                        0.8,
                        0.68
                    };
                }
            }
            // Fck is matched exactly, as in setVMEplus_A, and the stepped values are identical.
            // The only difference is the Bohrertyp 1 default: 0.2 here against 0.15 there.
            // Example: Fck 20 with Bohrertyp 1 gives 0.2.
            if (MainWindow.mainViewModel.Bohrertyp == 1)
            {
                switch (MainWindow.mainViewModel.InputViewModel.Fck)
                {
                    default:
                        av_powPsiC_cr = 0.2;
                        break;
                    case 25.0:
                        av_powPsiC_cr = 0.1758;
                        break;
                    case 30.0:
                        av_powPsiC_cr = 0.1898;
                        break;
                    case 35.0:
                        av_powPsiC_cr = 0.2025;
                        break;
                    case 40.0:
                        av_powPsiC_cr = 0.2016;
                        break;
                    case 45.0:
                        av_powPsiC_cr = 0.1936;
                        break;
                    case 50.0:
                        av_powPsiC_cr = 0.1898;
                        break;
                }
            }
            else
            {
                // For any Bohrertyp other than 1 the mapping and its 0.1 default match
                // setVMEplus_A exactly.
                switch (MainWindow.mainViewModel.InputViewModel.Fck)
                {
                    default:
                        av_powPsiC_cr = 0.1;
                        break;
                    case 25.0:
                        av_powPsiC_cr = 0.0887;
                        break;
                    case 30.0:
                        av_powPsiC_cr = 0.0967;
                        break;
                    case 35.0:
                        av_powPsiC_cr = 0.1209;
                        break;
                    case 40.0:
                        av_powPsiC_cr = 0.111;
                        break;
                    case 45.0:
                        av_powPsiC_cr = 0.1063;
                        break;
                    case 50.0:
                        av_powPsiC_cr = 0.104;
                        break;
                }
            }
            // As in setVMEplus_A, the uncracked exponent is tied to the cracked one.
            av_powPsiC_ucr = av_powPsiC_cr;
        }
    }
}
