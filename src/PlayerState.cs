using UnityEngine;

/// <summary>
/// Clase para manejar el estado del juego
/// </summary>

public class PlayerState : MonoBehaviour {

    // Gadget Madness
    const int GMADNESS_BOMB = 99;
    const int GMADNESS_EXTENSION = 99;
    const int GMADNESS_MULTIBALL = 99;
    const int GMADNESS_REFILL = 99;

    // Power stash quantities (Casual games)
    public static int STASH_LV0 = 2;
    public static int STASH_LV1 = 3;
    public static int STASH_LV2 = 4;
    public static int STASH_LV3 = 5;

    // Split screen power stash quantities
    const int STASH_SPLIT = 15;
    /// <summary>
    /// Per-gadget base amount for the x25 split prizes. The chosen gadget is then raised to
    /// POWER_TOTAL25.
    /// </summary>
    const int STASH_SPLIT_BASE = 2;
    const int POWER_TOTAL25 = 25;

    // Jugador es humano ó CPU
    public bool isHuman = true;
    // Es jugador 2
    public bool isPlayer2;
    // Gameplay
    private GameType currentGame;
    // Indicador para GMadness
    public bool isGadgedMadness;

    // Focus variables
    private float playerFocus;
    /// <summary>
    /// Online matches write this field from outside. Start sets it to 0.
    /// </summary>
    public float remoteFocus;
    private bool depletingFocus;
    private bool fillingFocus;
    private bool inactivoFocus;
    /// <summary>
    /// Inf/Sup are the target bounds in the 0..1 range, and playerFocus is the shown value that
    /// FixedUpdate moves toward them.
    /// </summary>
    private float limInfFocus;
    private float limSupFocus;

    // Energy variables
    private float playerEnergy;
    private bool depletingEnergy;
    private bool fillingEnergy;
    private bool inactivoEnergy;
    public float limInfEnergy;
    private float limSupEnergy;
    
    // Indica si el jugador gana o no energia con los hits
    private bool fillEnergyByHit;

    // Niveles de energia actualizado
    public int EnergySkillLvl;
    public int BombSkillLvl;
    public int ExtensionSkillLvl;
    public int MultiSkillLvl;
    public int StashSkillLvl;

    // Cantidad de cada item en el stash
    public int BombCantidad;
    public int ExtensionCantidad;
    public int MultiCantidad;
    public int RefilCantidad;

    // Total de Tcoins actuales
    public int Tcoins;
    //Coronitas acumuladas en el match
    private int matchCoins;

    // Referencias a scripts
    private TournamentUI tournamentUI;
    private GameStateUI gameStateUIScript;
    private MouseMovement mouseMovement;
    
    private bool isMultiballActivePlayer;
    private bool isLightExtensionActivePlayer;
    private bool isBombActivePlayer;
    private bool isMultiballActiveAi;
    private bool isLightExtensionActiveAi;
    public bool isBombActiveAi = false;

    private bool isRouleteSkillPoint;

    // Use this for initialization
    void Awake() {
        // Awake reads the game type before any skill levels, because every branch below depends on
        // it.
        currentGame = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");

        // A CPU player 2 takes its levels from the AI on "Pared" only in tournament. Otherwise the
        // inspector values stay.
        if (isHuman == false && isPlayer2) {
            if (currentGame == GameType.tournament) {
                EnergySkillLvl = GameObject.Find("Pared").GetComponent<AI>().EnergySkillLvl;
                BombSkillLvl = GameObject.Find("Pared").GetComponent<AI>().BombSkillLvl;
                MultiSkillLvl = GameObject.Find("Pared").GetComponent<AI>().MultiSkillLvl;
                ExtensionSkillLvl = GameObject.Find("Pared").GetComponent<AI>().ExtensionSkillLvl;             
            }
        }
       
        // A human player 2 uses the remote levels online, where StashSkillLvl is not set, or the
        // local prefs otherwise.
        if (isHuman == true && isPlayer2 == true) {
            if (currentGame == GameType.onlinematch) {
                ConnectionScript connection = GameObject.Find("Connection").GetComponent<ConnectionScript>();
                this.EnergySkillLvl = connection.remoteEnergyLevel;
                this.BombSkillLvl = connection.remoteBombLevel;
                this.MultiSkillLvl = connection.remoteMultiLevel;
                this.ExtensionSkillLvl = connection.remoteExtensionLevel;
            } else {
                this.EnergySkillLvl = EncryptedPlayerPrefs.GetInt("EnergyLvl", 0);
                this.BombSkillLvl = EncryptedPlayerPrefs.GetInt("BombLvl", 0);
                this.MultiSkillLvl = EncryptedPlayerPrefs.GetInt("MultiballLvl", 0);
                this.ExtensionSkillLvl = EncryptedPlayerPrefs.GetInt("ExtensionsLvl", 0);
                this.StashSkillLvl = EncryptedPlayerPrefs.GetInt("StashLvl", 0);
            }
        } 
        if(isHuman == true && isPlayer2  == false) {
            if (currentGame == GameType.tutorial) {
                // The tutorial forces every skill to level 3 whatever was saved.
                this.EnergySkillLvl = (int)GameVars.SKILLLVL.SKILL_LVL3;
                this.BombSkillLvl = (int)GameVars.SKILLLVL.SKILL_LVL3;
                this.MultiSkillLvl = (int)GameVars.SKILLLVL.SKILL_LVL3;
                this.ExtensionSkillLvl = (int)GameVars.SKILLLVL.SKILL_LVL3;
                this.StashSkillLvl = (int)GameVars.SKILLLVL.SKILL_LVL3;
            } else {
                EnergySkillLvl = EncryptedPlayerPrefs.GetInt("EnergyLvl", 0);
                BombSkillLvl = EncryptedPlayerPrefs.GetInt("BombLvl", 0);
                MultiSkillLvl = EncryptedPlayerPrefs.GetInt("MultiballLvl", 0);
                ExtensionSkillLvl = EncryptedPlayerPrefs.GetInt("ExtensionsLvl", 0);
                StashSkillLvl = EncryptedPlayerPrefs.GetInt("StashLvl", 0);
            }
        }
        // Must run after StashSkillLvl is set, because resetStash reads it.
        leerStash();
    }

    void Start() {
        Tcoins = 0;
        matchCoins = 0;
        // Zeroing first is overwritten at once by the saved coin total.
        Tcoins = LoadCoins();

        // Survival has no TournamentUI, so tournamentUI stays null there, and methods that use it
        // must not run in survival.
        if (currentGame != GameType.survival) {
            tournamentUI = (TournamentUI)GameObject.Find("GameState").GetComponent("TournamentUI");
            // DESACTIVANDO SUP BOTON
            tournamentUI.HideSuperButtonUI();
            if(currentGame == GameType.split) {
                tournamentUI.HideSuperButtonUI2();
            }
            
        }
        
        gameStateUIScript = (GameStateUI)GameObject.Find("GameState").GetComponent("GameStateUI");
        
        if (isHuman == true) {
            mouseMovement = this.gameObject.GetComponent<MouseMovement>();
        }

        // Inicializando valores
        // Energy
        playerEnergy = limInfEnergy = limSupEnergy = 0;
        depletingEnergy = fillingEnergy = false;

        // Focus
        playerFocus = limInfFocus = limSupFocus = 0;
        depletingFocus = fillingFocus = false;

        inactivoEnergy = inactivoFocus = false;

        fillEnergyByHit = true;

        // Focus remoto (Online)
        remoteFocus = 0;

        // Runs last, because SetSuspendedValues calls setFocus and setEnergy, which need the state
        // reset above and tournamentUI.
        LoadSuspendedData();
    }

	// Se resetea la barra de focus
	public void resetFocus() {
		depletingFocus = false;
		fillingFocus = false;
		inactivoFocus = false;
        // si quedan pedazos de barra se resta a 0
        this.restarFocus(limInfFocus);
		limSupFocus = 0;
	}
	
	// Se resta la cantidad cant
	public void restarFocus(float cant) {
		depletingFocus = true;
		// When the subtraction would go below 0 nothing changes, but depletingFocus is still set.
		// Example: with inf 0.2, a cant of 0.3 is ignored.
		if (limInfFocus - cant >= 0) {
			limInfFocus =  Mathf.Clamp01(limInfFocus - cant);
			limSupFocus = Mathf.Clamp01(limSupFocus - cant);;
			if (limInfFocus < 0) {
				limInfFocus = 0; 
			}
		}
	}

	// Se obtiene el limite inferior de focus
	public float getFocus() {
		return limInfFocus;
	}

	// Se setea el focus en cant
	public void setFocus(float cant) {
		if (cant > 1) {cant = 1;}
		if (cant < 0) {cant = 0;}

		depletingFocus = false;
		fillingFocus = false;
		inactivoFocus = false;

		// Both bounds become cant, and only the direction flag differs, so FixedUpdate animates
		// down or up toward it.
		if (cant < limInfFocus) {
			limInfFocus = cant;
			depletingFocus = true;
			limSupFocus = cant;
		} else {
			limSupFocus = cant;
			fillingFocus = true;
			limInfFocus = cant;
		}
	}

	// Se suma la cantidad focusAttr
	public void sumarFocus(float focusAttr) {
		// Caps the gain so the upper bound reaches at most 1. Example: sup 0.9 and a gain of 0.3
		// make the gain 0.1.
		if (limSupFocus + focusAttr > 1) {
			focusAttr = 1 - limSupFocus;
		}
        limSupFocus = Mathf.Clamp01(limSupFocus + focusAttr);
        limInfFocus = Mathf.Clamp01(limInfFocus + focusAttr);
		fillingFocus = true;
	}

	//Metodos de la Energia

	// Se resetea la barra de energia
	public void resetEnergy() {
        // Los gadgets no funcionan en Survival
        if (currentGame != GameType.survival) {
            depletingEnergy = false;
            fillingEnergy = false;
            inactivoEnergy = false;
            // si quedan pedazos de barra se resta a 0
            this.restarEnergy(limInfEnergy);
            limSupEnergy = 0;
        }
    }

    // Se resta la cantidad cant
    public void restarEnergy(float cant) {
        // Los gadgets no funcionan en Survival
        if (currentGame != GameType.survival) {
            
                // This runs for CPU players too, but the UI and mouse calls below only run for
                // humans. mouseMovement is null for a CPU.
                depletingEnergy = true;
                if (limInfEnergy - cant >= 0) {
                    limInfEnergy = Mathf.Clamp01(limInfEnergy - cant); ;
                    limSupEnergy = Mathf.Clamp01(limSupEnergy - cant); ;
                    if (limInfEnergy < 0) {
                        limInfEnergy = 0;
                    }
                }
                if (isHuman == true) {  
                    // Desactiva botón de super
                    if (!isPlayer2) {
                        tournamentUI.HideSuperButtonUI();
                    } else {
                        tournamentUI.HideSuperButtonUI2();
                    }
                    mouseMovement.setSuperPower(false);  
                }
            
        }
    }

	// Se obtiene el limite inferior de energia
	public float getEnergy() {
		return limInfEnergy;
	}

	// Se setea la energia en cant
	public void setEnergy(float cant) {
		if (cant > 1) {cant = 1;}
		if (cant < 0) {cant = 0;}

		depletingEnergy = false;
		fillingEnergy = false;
		inactivoEnergy = false;

		if (cant < limInfEnergy) {
			limInfEnergy = cant;
			depletingEnergy = true;
			limSupEnergy = cant;
		} else {
			limSupEnergy = cant;
			fillingEnergy = true;
			limInfEnergy = cant;
		}
	}

	// Se suma la cantidad energyAttr
	public void sumarEnergy(float energyAttr) {

        // Los gadgets no funcionan en Survival
        if (currentGame != GameType.survival) {
            // Gains under 0.1 count as hit gains, and those skip the "add energy" effect in
            // FixedUpdate.
            if (energyAttr < 0.1f) {
                fillEnergyByHit = true;
            } else {
                fillEnergyByHit = false;
            }

            // The thresholds are checked against the sum before clamping: full at 1 shows the
            // super button, 0.65 shows level 2 and 0.33 shows level 1.
            if (limSupEnergy + energyAttr >= 1) {
                energyAttr = 1 - limSupEnergy;            
                // Activa el boton superPower
                if (isHuman == true) {
                    if (!isPlayer2) {
                        tournamentUI.ShowSuperButtonUI();
                    } else {
                        if (isHuman == true) {
                            tournamentUI.ShowSuperButtonUI2();
                        }
                    }
                }
            } else if (limSupEnergy + energyAttr >= 0.65f) {
                // A CPU player 1 still reaches this UI call, unlike in the full-bar branch.
                if (!isPlayer2) {
                    tournamentUI.ShowEnergyLvl2();
                } else {
                    if (isHuman == true) {
                        tournamentUI.ShowEnergyLvl2_2();
                    }
                }
            } else if (limSupEnergy + energyAttr >= 0.33f) {
                if (!isPlayer2) {
                    tournamentUI.ShowEnergyLvl1();
                } else {
                    if (isHuman == true) {
                        tournamentUI.ShowEnergyLvl1_2();
                    }
                }
            }
            
            limSupEnergy = Mathf.Clamp01(limSupEnergy + energyAttr); 
            limInfEnergy = Mathf.Clamp01(limInfEnergy + energyAttr);

            fillingEnergy = true;
        }
    }
    
    void FixedUpdate() {
        // Los gadgets no funcionan en Survival
        if (currentGame != GameType.survival) {

            // Only human player 1, or either human in split, animates the bars, so a CPU's bars
            // are never drawn.
            if ((isHuman == true && isPlayer2 == false) || (currentGame == GameType.split && isHuman == true)) {
                if (inactivoEnergy == false && depletingEnergy == false && fillingEnergy == false) {
                    inactivoEnergy = true;
                    if (!isPlayer2) {
                        tournamentUI.inactiveEnergy();
                    } else {
                        if (isHuman == true) {
                            tournamentUI.inactiveEnergy2();
                        }
                    }
                }

                if (depletingEnergy == true) {
                    // The bar moves 0.01 per physics step, so going from 0 to 1 takes 100
                    // FixedUpdates.
                    if (playerEnergy <= limInfEnergy) {
                        depletingEnergy = false;
                        inactivoEnergy = false;
                    } else {
                        // This step can land below limInfEnergy, and the flag then clears on the
                        // next tick.
                        playerEnergy = Mathf.Clamp01(playerEnergy - 0.01f);
                        
                    }
                    if (!isPlayer2) {
                        tournamentUI.setEnergy(playerEnergy);

                        tournamentUI.subEnergy();
                    } else {
                        if (isHuman == true) {
                            tournamentUI.setEnergy2(playerEnergy);

                            tournamentUI.subEnergy2();
                        }
                    }
                }

                if (fillingEnergy == true) {
                    if (limSupEnergy <= playerEnergy) {
                        fillingEnergy = false;
                        inactivoEnergy = false;
                    } else {
                        playerEnergy = Mathf.Clamp01(playerEnergy + 0.01f);
                    }
                    if (!isPlayer2) {
                        tournamentUI.setEnergy(playerEnergy);
                    } else {
                        if (isHuman == true) {
                            tournamentUI.setEnergy2(playerEnergy);
                        }
                    }
                    // Lanza el efecto de ADD energy
                    if (fillEnergyByHit == false) {
                        if (!isPlayer2) {
                            tournamentUI.addEnergy();
                        } else {
                            if (isHuman == true) {
                                tournamentUI.addEnergy2();
                            }
                        }
                    }
                }

            }
        }

        // Focus runs outside the survival check, so the focus bar also animates in survival.
        if ((isHuman == true && isPlayer2 == false) || (currentGame == GameType.split && isHuman == true)) {
            if (inactivoFocus == false && depletingFocus == false && fillingFocus == false) {
                inactivoFocus = true;
                if (!isPlayer2) {
                    gameStateUIScript.inactiveFocus();
                } else {
                    if (isHuman == true) {
                        gameStateUIScript.inactiveFocus2();
                    }
                }
            }
            

            if (depletingFocus == true) {
				if (playerFocus <= limInfFocus) {
					depletingFocus = false;
					inactivoFocus = false;
				} else {
                    playerFocus = Mathf.Clamp01(playerFocus - 0.01f);
				}
                if (!isPlayer2) {
                    gameStateUIScript.setFocus(playerFocus);

                    gameStateUIScript.subFocus();
                } else {
                    if (isHuman == true) {
                        gameStateUIScript.setFocus2(playerFocus);

                        gameStateUIScript.subFocus2();
                    }
                }
			}
			
			if (fillingFocus == true) {
				if (limSupFocus <= playerFocus) {
					fillingFocus = false;
					inactivoFocus = false;
				} else {
                    playerFocus = Mathf.Clamp01(playerFocus + 0.01f);
				}
                if (!isPlayer2) {
                    gameStateUIScript.setFocus(playerFocus);

                    gameStateUIScript.addFocus();
                } else {
                    if (isHuman == true) {
                        gameStateUIScript.setFocus2(playerFocus);

                        gameStateUIScript.addFocus2();
                    }
                }
			}
		}
	}

    // **********************************************
    // Guarda el nivel de energia en Encrypted Prefs
    // **********************************************
    public void saveEnergyLvl() {
        EncryptedPlayerPrefs.SetInt("EnergyLvl", EnergySkillLvl);
    }

    // **********************************************
    // Guarda el nivel de la bomba en Encrypted Prefs
    // **********************************************
    public void saveBombLvl() {
        EncryptedPlayerPrefs.SetInt("BombLvl", BombSkillLvl);
    }

    // ********************************************************
    // Guarda la cantidad de bombas en el stash encrypted prefs
    // ********************************************************
    public void saveBombQuantity() {
        EncryptedPlayerPrefs.SetInt("Bomb", BombCantidad);
    }

    // **************************************************************
    // Guarda el nivel de las extensiones en el Encrypted Prefs
    // **************************************************************
    public void saveLightExtensionLvl() {
        EncryptedPlayerPrefs.SetInt("ExtensionsLvl", ExtensionSkillLvl);
    }

    // **************************************************************
    // Guarda la cantidad de extensiones en el stash encrypted prefs
    // **************************************************************
    public void saveLightExtensionQuantity() {
        EncryptedPlayerPrefs.SetInt("Exten", ExtensionCantidad);
    }

    // **********************************************
    // Guarda el nivel de multiball en el Encrypted Prefs
    // **********************************************
    public void saveMultiLvl() {
        EncryptedPlayerPrefs.SetInt("MultiballLvl", MultiSkillLvl);
    }

    // **************************************************************
    // Guarda la cantidad de multiballs en el stash encrypted prefs
    // **************************************************************
    public void saveMultiQuantity() {
        EncryptedPlayerPrefs.SetInt("Multi", MultiCantidad);
    }

    // **************************************************************
    // Guarda la cantidad del Refill en el stash encrypted prefs
    // **************************************************************
    public void saveRefillQuantity() {
        EncryptedPlayerPrefs.SetInt("Refill", RefilCantidad);
    }

    // *********************************************************
    // Un jugador 1 de un juego casual carga los atributos de poder
    // *********************************************************
    public void leerStash() { 
        // Cleared first, so only the madness and gmadness split branches below leave it true.
        this.isGadgedMadness = false;
        if (currentGame == GameType.split) {
            if (isHuman == true && isPlayer2 == true) {
                LoadSplitPowerStash("P2");
            } else if (isHuman == true && isPlayer2 == false) {
                LoadSplitPowerStash("P1");
            }
        } else if (currentGame == GameType.tutorial) {
            BombCantidad = 0;
            ExtensionCantidad = 0;
            MultiCantidad = 0;
            RefilCantidad = 0;
        } else {          
            // Valida gadget madness        
            if (currentGame == GameType.tournament && (EncryptedPlayerPrefs.GetInt("Gmadness", 0) >= 1 || EncryptedPlayerPrefs.GetInt("ResetGMadness", 0) == 1)) {
                // True solo por rescate de datos en Tournament casual
                isGadgedMadness = true;
                
                // Entered when there is a Gmadness unit left or a madness match is being resumed.
                // The unit is used only once, while ResetGMadness is still 0.
                debugmostrar.mostrar("ASSIGNING MADNESS DATA");
                debugmostrar.mostrar("GMADNESS ESTA EN: " + EncryptedPlayerPrefs.GetInt("Gmadness", 0) + " Y PASA A SER: " + (EncryptedPlayerPrefs.GetInt("Gmadness", 0) - 1) + " SI ESTO ESTA EN :" + EncryptedPlayerPrefs.GetInt("ResetGMadness", 0));
                if (EncryptedPlayerPrefs.GetInt("ResetGMadness", 0) == 0) {
                    debugmostrar.mostrar("SE RESTO EL GMADNESS");
                    // Se le resta la unidad de GMadness que le correspondía
                    EncryptedPlayerPrefs.SetInt("Gmadness", EncryptedPlayerPrefs.GetInt("Gmadness", 0) - 1);
                    // Reset adquisision GMadnesss
                    EncryptedPlayerPrefs.SetInt("GmadnessBuy", 0);

                    debugmostrar.mostrar("ResetGMadness SE SETEO EN 1");

                    EncryptedPlayerPrefs.SetInt("ResetGMadness", 1);

                    EncryptedPlayerPrefs.SetInt("suspGmadnessbomb", GMADNESS_BOMB);
                    EncryptedPlayerPrefs.SetInt("suspGmadnessext", GMADNESS_EXTENSION);
                    EncryptedPlayerPrefs.SetInt("suspGmadnessmulti", GMADNESS_MULTIBALL);
                    EncryptedPlayerPrefs.SetInt("suspGmadnessrefill", GMADNESS_REFILL);
                }

                BombCantidad = EncryptedPlayerPrefs.GetInt("suspGmadnessbomb", 0);
                ExtensionCantidad = EncryptedPlayerPrefs.GetInt("suspGmadnessext", 0);
                MultiCantidad = EncryptedPlayerPrefs.GetInt("suspGmadnessmulti", 0);
                RefilCantidad = EncryptedPlayerPrefs.GetInt("suspGmadnessrefill", 0);
            } else if (SuspendMatch.GetFirstSuspendLoad() == 1 || SuspendMatch.IsSuspendState() == 0 || currentGame == GameType.onlinematch) {
                // SE LIMPIA POR PRIMERA VEZ O CUANDO NO ESTA EN ESTADO SUSPENDIDO LA STASH EN CASUAL
                // SI LA RESETEO CUANDO NO LA DEBERIA RESETEAR, LA FUNCIONALIDAD NO DEBE AFECTAR
                // CUANDO SE VIENE DE UN ONLINE, EL ONLINE DEBERÍA ANULAR LA CASUAL, ASI QUE PARA GARANTIZAR EL RESET DE LA STASH SE COLOCA AQUÍ
                // ESTA FUNCIONALIDAD SOLO APLICA PARA CASUAL, EN TOURNAMENT SIEMPRE LE APLICA UNA PENALIZACIÓN DIARIA A LAS STASHES Y GADGETS
                resetStash();
            } else {
                //DEPENDE SI ESTA O NO SUSPENDIDO 
                BombCantidad = EncryptedPlayerPrefs.GetInt("Bomb", 0);
                ExtensionCantidad = EncryptedPlayerPrefs.GetInt("Exten", 0);
                MultiCantidad = EncryptedPlayerPrefs.GetInt("Multi", 0);
                RefilCantidad = EncryptedPlayerPrefs.GetInt("Refill", 0);
            }
        }
    }

    // SPLIT SCREEN
    // Stash winner
    public void SetSplitStash() {
        BombCantidad = STASH_SPLIT_BASE;
        ExtensionCantidad = STASH_SPLIT_BASE;
        MultiCantidad = STASH_SPLIT_BASE;
        RefilCantidad = STASH_SPLIT_BASE;
    }
    // Stash winner
    private void SetSplitStash(int amount) {
        BombCantidad = amount;
        ExtensionCantidad = amount;
        MultiCantidad = amount;
        RefilCantidad = amount;
    }

    // Set status for GMadness at MAIN MENU
    public void SaveGadgetMadness() {
        EncryptedPlayerPrefs.SetInt("activeGmadness", (int)GameVars.GAME.TRUE);
    }

    // SPLIT SCREEN
    // Add coins for winner
    public void SaveCoinPrize(int amount) {
        Tcoins = Tcoins + amount;
        SaveCoins();
    }

    // Agregar refill GIFT (cuando se esta en casual Tournament / Players)
    public void SaveRefillPrize() {
        // A missing key defaults to 1, so the first gift stores 5, not 4.
        int refillValue = EncryptedPlayerPrefs.GetInt("Refill", 1);
        refillValue = refillValue + 4;
        EncryptedPlayerPrefs.SetInt("Refill", refillValue);
    }
    // Agregar Bomb GIFT (cuando se esta en casual Tournament / Players)
    public void SaveBombPrize() {
        int bombValue = EncryptedPlayerPrefs.GetInt("Bomb", 1);
        bombValue = bombValue + 4;
        EncryptedPlayerPrefs.SetInt("Bomb", bombValue);
    }
    // Agregar Multi GIFT (cuando se esta en casual Tournament / Players)
    public void SaveMultiballPrize() {
        int multiValue = EncryptedPlayerPrefs.GetInt("Multi", 1);
        multiValue = multiValue + 4;
        EncryptedPlayerPrefs.SetInt("Multi", multiValue);
    }
    // Agregar Extensions GIFT (cuando se esta en casual Tournament / Players)
    public void SaveExtensionsPrize() {
        int extensionsValue = EncryptedPlayerPrefs.GetInt("Exten", 1);
        extensionsValue = extensionsValue + 4;
        EncryptedPlayerPrefs.SetInt("Exten", extensionsValue);
    }

    //Añade monedas por cada punto del jugador en Casual
    public void AddCoins() {
        this.matchCoins++;
    }

    // Resta una coronita cuando el jugador compra un item
    public void DecreaseCoins() {
        // No floor, so Tcoins can go negative, and nothing here saves it.
        this.Tcoins--;
    }

    //Obtiene número de monedas del jugador 
    public int GetCoins() {
        return this.Tcoins;
    }

    //Obtiene número de monedas del jugador 
    public int GetMatchCoins() {
        return this.matchCoins;
    }

    // FOR SUSPEND DATA
    //Set number of coins in the player wallet 
    public void SetCoins(int coins) {
        this.Tcoins = coins;
    }

    //Get the number of coins from the player wallet
    private int LoadCoins() {
        return EncryptedPlayerPrefs.GetInt("coins", 0);
    }

    //Guarda el número de monedas actual en el prefs
    public void SaveCoins() {
        // Adds the match coins to the wallet, saves it and zeroes the match count, so a second
        // call adds nothing extra.
        this.Tcoins = this.Tcoins + this.matchCoins;
        EncryptedPlayerPrefs.SetInt("coins", this.Tcoins);
        //Se resetea la variable
        this.matchCoins = 0;
    }

    //Guarda el número de monedas actual en el prefs
    public void SaveMatchCoins() {
        // Stores only the match coins. The wallet and the match count are left as they are.
        EncryptedPlayerPrefs.SetInt("giftcoins", this.matchCoins);
    }
    // *******************************************************
    // GETTERS AND SETTER FOR LIGHT EXTENSION, MUTIBALL AND BOMB SUPER POWERS
    // *******************************************************
    public void IsMultiballActivePlayer(bool status) {
        this.isMultiballActivePlayer = status;
    }
    public bool GetMultiballActivePlayer() {
        return this.isMultiballActivePlayer;
    }
    public void IsMultiballActiveAi(bool status) {
        this.isMultiballActiveAi = status;
    }
    public bool GetMultiballActiveAi() {
        return this.isMultiballActiveAi;
    }
    public void IsBombActivePlayer(bool status) {
        this.isBombActivePlayer = status;
    }
    public bool GetBombActivePlayer() {
        return this.isBombActivePlayer;
    }
    public void IsBombActiveAi(bool status) {
        this.isBombActiveAi = status;
    }
    public bool GetBombActiveAi() {
        return this.isBombActiveAi;
    }
    public void IsLightExtensionActivePlayer(bool status) {
        this.isLightExtensionActivePlayer = status;
    }
    public bool GetLightExtensionActivePlayer() {
        return this.isLightExtensionActivePlayer;
    }
    public void IsLightExtensionActiveAi(bool status) {
        this.isLightExtensionActiveAi = status;
    }
    public bool GetLightExtensionActiveAi() {
        return this.isLightExtensionActiveAi;
    }

    // ***********************************************************
    // LOAD SUSPENDED DATA
    // ***********************************************************

    private void LoadSuspendedData() {
        // Only casual tournament
        if (EncryptedPlayerPrefs.GetInt("currentgame") == (int)GameMode.tournament) {
            // This result is overwritten at once by the "Loader" lookup.
            SuspendMatch suspendMatch = this.GetComponent<SuspendMatch>();
            suspendMatch = GameObject.Find("Loader").GetComponent<SuspendMatch>();
            string playercup;
            string currentcup = SuspendMatch.GetSuspendedCup();

            // Only the suspended cup is lowercased before the match, so the stored "currentcup"
            // has to be lowercase for the match to succeed.
            currentcup = currentcup.ToLower();
            playercup = EncryptedPlayerPrefs.GetString("currentcup");

            if (suspendMatch.GetSuspendState() == 1 && (currentcup.Equals(playercup))) {
                float[] energyCoinData = suspendMatch.LoadMatchEnergyValues();
                SetSuspendedValues(energyCoinData);

                // Gadget Madness
                if (EncryptedPlayerPrefs.GetInt("ResetGMadness", 0) == 1) {
                    SetMadnessValues();
                }
            }
        }
    }

    // SUSPENDED DATA
    // Te trae las monedas obtenidas en la partida suspendida y cálcula según ratio
    private void SetSuspendedValues(float[] energyCoins) {
        float[] suspendedValues = energyCoins;
        // Index 0 holds the coins, 1 the focus and 2 the energy. The array needs at least 3
        // entries.
        SetCoins(LoadCoins() + (int)suspendedValues[0]);
        setFocus(suspendedValues[1]);
        //Energía
        setEnergy(suspendedValues[2]);
        // With full energy the super button is shown and the stored suspended energy is cleared.
        if (suspendedValues[2] >= 1) {
            // Activa botón super power
            this.tournamentUI.ShowSuperButtonUI();
            EncryptedPlayerPrefs.SetFloat("suspendedenergy", 0);
        }
    }
    // Aplica los valores de gadget madness si los amerita
    private void SetMadnessValues() {
        BombCantidad = EncryptedPlayerPrefs.GetInt("suspGmadnessbomb", 0);
        ExtensionCantidad = EncryptedPlayerPrefs.GetInt("suspGmadnessext", 0);
        MultiCantidad = EncryptedPlayerPrefs.GetInt("suspGmadnessmulti", 0);
        RefilCantidad = EncryptedPlayerPrefs.GetInt("suspGmadnessrefill", 0);
    }

    // *************************************************************************************************
    // LOAD POWER STASH FOR SPLIT SCREEN
    // *************************************************************************************************
    private void LoadSplitPowerStash(string player) {
        // RESET STASH
        this.resetStash();

        // Get winning power
        string playerPower = EncryptedPlayerPrefs.GetString("splitcode" + player, "none");

        switch (playerPower) {
            case "gmadness":
                SetSplitStash(GMADNESS_BOMB);
                this.isGadgedMadness = true;
                break;
            case "gadgetsx15":
                // stash: 15
                SetSplitStash(STASH_SPLIT);
                break;
            // Only copies the levels into the temp keys. It does not change the stash or the skill
            // levels.
            case "unlockall":
                SplitUnlockGadgets();
                break;
            case "refillx25":
                // The other three gadgets get STASH_SPLIT_BASE (2) and the chosen one gets 25.
                SetSplitStash();
                this.RefilCantidad = POWER_TOTAL25;
                break;
            case "multiballx25":
                SetSplitStash();
                this.MultiCantidad = POWER_TOTAL25;
                break;
            case "bombx25":
                SetSplitStash();
                this.BombCantidad = POWER_TOTAL25;
                break;
            case "extensionx25":
                SetSplitStash();
                this.ExtensionCantidad = POWER_TOTAL25;
                break;
        }
    }

    // UNLOCK ALL
    private void SplitUnlockGadgets() {
        int EnergyLvl = EncryptedPlayerPrefs.GetInt("EnergyLvl");
        int BombLvl = EncryptedPlayerPrefs.GetInt("BombLvl");
        int MultiballLvl = EncryptedPlayerPrefs.GetInt("MultiballLvl");
        int ExtensionsLvl = EncryptedPlayerPrefs.GetInt("ExtensionsLvl");
        // save in tempvars
        EncryptedPlayerPrefs.SetInt("tempEnergyLvl", EnergyLvl);
        EncryptedPlayerPrefs.SetInt("tempBombLvl", BombLvl);
        EncryptedPlayerPrefs.SetInt("tempMultiballLvl", MultiballLvl);
        EncryptedPlayerPrefs.SetInt("tempExtensionsLvl", ExtensionsLvl);
    }

    // ***************************
    // CASUAL STASH RESET
    // ***************************
    public void resetStash() {
        int powersAmount = 0;
        // Levels 0 to 3 give 2 to 5 of each gadget, and an unknown level falls back to 5.
        switch (StashSkillLvl) {
            case (int)GameVars.STASH.LVL0:
                BombCantidad = STASH_LV0;
                ExtensionCantidad = STASH_LV0;
                MultiCantidad = STASH_LV0;
                RefilCantidad = STASH_LV0;
                powersAmount = STASH_LV0;
                break;
            case (int)GameVars.STASH.LVL1:
                BombCantidad = STASH_LV1;
                ExtensionCantidad = STASH_LV1;
                MultiCantidad = STASH_LV1;
                RefilCantidad = STASH_LV1;
                powersAmount = STASH_LV1;
                break;
            case (int)GameVars.STASH.LVL2:
                BombCantidad = STASH_LV2;
                ExtensionCantidad = STASH_LV2;
                MultiCantidad = STASH_LV2;
                RefilCantidad = STASH_LV2;
                powersAmount = STASH_LV2;
                break;
            case (int)GameVars.STASH.LVL3:
                BombCantidad = STASH_LV3;
                ExtensionCantidad = STASH_LV3;
                MultiCantidad = STASH_LV3;
                RefilCantidad = STASH_LV3;
                powersAmount = STASH_LV3;
                break;
            default:
                // Default: LVL 3
                BombCantidad = STASH_LV3;
                ExtensionCantidad = STASH_LV3;
                MultiCantidad = STASH_LV3;
                RefilCantidad = STASH_LV3;
                powersAmount = STASH_LV3;
                break;
        }
        // Guardar solo en caso de que el jugador que es dueño del script sea el jugador 1
        if (currentGame == GameType.tournament && !isPlayer2) {
            EncryptedPlayerPrefs.SetInt("Bomb", powersAmount);
            EncryptedPlayerPrefs.SetInt("Exten", powersAmount);
            EncryptedPlayerPrefs.SetInt("Multi", powersAmount);
            EncryptedPlayerPrefs.SetInt("Refill", powersAmount);
        }
    }

    // Se usa para validar si el player 1 es el que tiene el roulette skill point
    // es decir, que es el unico que puede usar los powers extra de la skill roulette.
    // Los powers extras son: + 2 unidades por power + 1 coin.
    // Es false para maquina.
    public bool IsRouletteSkillPoint() {
        return this.isRouleteSkillPoint;
    }
    public void SetRouletteSkillPoint(bool state) {
        this.isRouleteSkillPoint = state;
    }

    /// <summary>
    /// Bono para roulette e items especiales del reward
    /// </summary>

    private void stashBonus() {
        // Is Singleplayer
        if (currentGame == GameType.tournament && SuspendMatch.IsSuspendState() == 0) {
            BombCantidad++;
            ExtensionCantidad++;
            MultiCantidad++;
            RefilCantidad++;

            // Guardar solo en caso de que el jugador que es dueño del script sea el jugador 1
            if (currentGame == GameType.tournament && !isPlayer2) {
                EncryptedPlayerPrefs.SetInt("Bomb", BombCantidad);
                EncryptedPlayerPrefs.SetInt("Exten", ExtensionCantidad);
                EncryptedPlayerPrefs.SetInt("Multi", MultiCantidad);
                EncryptedPlayerPrefs.SetInt("Refill", RefilCantidad);
            }
            
            // Stash ITEMS
            GameObject.Find("Button_Bomb").SendMessage("UpdateCant");
            GameObject.Find("Button_Cola").SendMessage("UpdateCant");
            GameObject.Find("Button_Ext").SendMessage("UpdateCant");
            GameObject.Find("Button_Multi").SendMessage("UpdateCant");
        } else if (currentGame == GameType.onlinematch) {
            BombCantidad++;
            ExtensionCantidad++;
            MultiCantidad++;
            RefilCantidad++;
            // Stash ITEMS
            GameObject.Find("Button_Bomb").SendMessage("UpdateCant");
            GameObject.Find("Button_Cola").SendMessage("UpdateCant");
            GameObject.Find("Button_Ext").SendMessage("UpdateCant");
            GameObject.Find("Button_Multi").SendMessage("UpdateCant");
        } else if (currentGame == GameType.split) {
            BombCantidad++;
            ExtensionCantidad++;
            MultiCantidad++;
            RefilCantidad++;

            // Stash ITEMS
            if (isPlayer2) {
                // Split uses full paths so each player's own stash buttons update.
                GameObject.Find("PanelUIP2/Stash/Parent/Button_Bomb").SendMessage("UpdateCant");
                GameObject.Find("PanelUIP2/Stash/Parent/Button_Cola").SendMessage("UpdateCant");                
                GameObject.Find("PanelUIP2/Stash/Parent/Button_Ext").SendMessage("UpdateCant");                
                GameObject.Find("PanelUIP2/Stash/Parent/Button_Multi").SendMessage("UpdateCant");
            } else {
                GameObject.Find("PanelUI/Stash/Parent/Button_Bomb").SendMessage("UpdateCant");
                GameObject.Find("PanelUI/Stash/Parent/Button_Cola").SendMessage("UpdateCant");
                GameObject.Find("PanelUI/Stash/Parent/Button_Ext").SendMessage("UpdateCant");
                GameObject.Find("PanelUI/Stash/Parent/Button_Multi").SendMessage("UpdateCant");
            }
        }
       
    }

}
