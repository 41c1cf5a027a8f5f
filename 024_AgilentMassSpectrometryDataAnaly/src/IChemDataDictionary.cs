namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region Using Directives
    using System;
    using System.Data;
    using System.Collections;
    using System.Collections.Generic;
    #endregion

    /// <summary>
    /// IChemDataDictionary
    /// </summary>
    public interface IChemDataDictionary
    {
        /// <summary>
        /// Refer to DES
        /// </summary>
        System.Data.DataSet GetDataDictionary();
        /// <summary>
        /// Returns only the user-defined entries, kept apart from the shipped dictionary that
        /// GetDataDictionary returns.
        /// </summary>
        System.Data.DataSet GetCustomDataDictionary();

        /// <summary>
        /// retrieve specified element from DataDictionary
        /// </summary>
        /// <param name="symbol">element symbol</param>
        /// <returns>IElement</returns>
        IElement GetElement(string symbol);

        /// <summary>
        /// retrieve all elements from DataDictionary
        /// </summary>
        /// <returns>all of element array</returns>
        IElement[] GetAllElement();
        /// <summary>
        /// retrieve IAminoAcid
        /// </summary>
        /// <param name="symbolSingleLetter">AA name with single letter</param>
        /// <returns></returns>
        IAminoAcid GetAminoAcid(string symbolSingleLetter);
        /// <summary>
        /// retrieve IAminoAcid
        /// </summary>
        /// <returns></returns>
        IAminoAcid[] GetAllAminoAcidNCTerm();
        /// <summary>
        /// retrieve all AA
        /// </summary>
        /// <returns></returns>
        IAminoAcid[] GetAllAminoAcid();
        /// <summary>
        /// retrieve modification
        /// </summary>
        /// <param name="modName">modification name</param>
        /// <returns></returns>
        IModification GetModification(string modName);
        /// <summary>
        /// retrieve modifications
        /// </summary>
        /// <returns></returns>
        IModification[] GetAllModification();
        /// <summary>
        /// get link
        /// </summary>
        /// <param name="linkName">name of link</param>
        /// <returns></returns>
        ILink GetLink(string linkName);
        /// <summary>
        /// get all links
        /// </summary>
        /// <returns></returns>
        ILink[] GetAllLink();
        /// <summary>
        /// get Reagent
        /// </summary>
        /// <param name="reagentName">name of reagent</param>
        /// <returns></returns>
        IReagent GetReagent(string reagentName);
        /// <summary>
        /// get all reagents
        /// </summary>
        /// <returns></returns>
        IReagent[] GetAllReagent();
        /// <summary>
        /// get mods of AA
        /// </summary>
        /// <param name="keyAA">keyAA</param>
        /// <returns></returns>
        string[] GetModsOfAA(string keyAA);
        /// <summary>
        /// get mods of building block 
        /// </summary>
        /// <param name="keyOBB">keyOBB</param>
        /// <returns></returns>
        string[] GetModsOfOBB(string keyOBB);
        /// <summary>
        /// GetModsOfAASequence
        /// </summary>
        /// <param name="subSequenceFirstCharIndex">subSequenceFirstCharIndex</param>
        /// <param name="subSequenceLength">subSequenceLength</param>
        /// <param name="chainSequence">chainSequence</param>
        /// <returns></returns>
        string[] GetModsOfAASequence(int subSequenceFirstCharIndex, int subSequenceLength, string chainSequence);

        /// <summary>
        /// GetMatchSetsForProteinDigest
        /// </summary>
        /// <returns>a collection of E_MATCH_MASS_SETS</returns>
        E_MATCH_MASS_SETS[] GetMatchSetsForProteinDigest();
        /// <summary>
        /// GetMatchSetsForSynthetic
        /// </summary>
        /// <returns>a collection of E_MATCH_MASS_SETS</returns>
        E_MATCH_MASS_SETS[] GetMatchSetsForSynthetic();
        /// <summary>
        /// GetMatchSetsForProtein
        /// </summary>
        /// <returns>a collection of E_MATCH_MASS_SETS</returns>
        E_MATCH_MASS_SETS[] GetMatchSetsForProtein();
        /// <summary>
        /// Refer to DES
        /// </summary>
        /// <returns></returns>
        E_MATCH_MASS_SETS[] GetMatchSetsForOligoNucleotide();
        /// <summary>
        /// retrieve one modification profile by ID
        /// </summary>
        /// <param name="profileID">the ID of the modification profile</param>
        /// <returns>one modification profile</returns>
        IModificationProfile GetModificationProfile(Guid profileID);

        /// <summary>
        /// retrieve one modification profile by profile name
        /// </summary>
        /// <param name="profileName">the profile name</param>
        /// <returns>one modification profile</returns>
        IModificationProfile GetModificationProfile(string profileName);

        /// <summary>
        /// retrieve all premade modification profiles
        /// </summary>
        /// <returns>collection of premade modification profiles</returns>
        IModificationProfile[] GetAllModificationProfiles();

        /// <summary>
        /// retrieve one categories
        /// </summary>
        /// <param name="categoryName">IModified Protein category</param>
        /// <returns>one category</returns>
        IModificationCategory GetModificationCategory(string categoryName);

        /// <summary>
        /// retrieve all categories
        /// </summary>
        /// <returns>collection of categories</returns>
        IEnumerable<IModificationCategory> GetAllModificationCategories();

        /// <summary>
        /// retrieve all modifications which are not in a category
        /// </summary>
        /// <returns>collection of modifications</returns>
        IEnumerable<IModification> GetAllUncategorizedModifications();

        /// <summary>
        /// get all the categories for a modification 
        /// </summary>
        /// <param name="modificationName"></param>
        /// <returns></returns>
        IEnumerable<string> GetAllCategoriesForModification(string modificationName);

        /// <summary>
        /// Same as GetModification but operating on oligo modifications. 
        /// </summary>
        /// <param name="modCode">Refer to DES</param>
        /// <returns>Refer to DES</returns>
        IOligoModification GetOligoModification(string modCode);

        /// <summary>
        /// Same as GetAllModifications but returning oligo modifications.
        /// </summary>
        /// <returns>Refer to DES</returns>
        IEnumerable<IOligoModification> GetAllOligoModifications();

        /// <summary>
        /// Same as GetModificationProfile but operating on oligo profiles
        /// </summary>
        /// <param name="profileName">Refer to DES</param>
        /// <returns> Returns </returns>
        IOligoModificationProfile GetOligoModificationProfile(string profileName);

        /// <summary>
        /// Same as GetAllModificationProfile but operating on oligo profiles
        /// </summary>
        /// <returns> Returns </returns>
        IOligoModificationProfile[] GetAllOligoModificationProfiles();

        /// <summary>
        /// Add one modification
        /// </summary>
        /// <param name="objModification">to be added </param>
        void AddModification(IModification objModification);

        /// <summary>
        /// add one oligo modification. The other relevant properties the same as AddModification.
        /// </summary>
        /// <param name="objModification">Refer to DES</param>
        void AddOligoModification(IOligoModification objModification);

        /// <summary>
        /// add one link
        /// </summary>
        /// <param name="objLink">to be added</param>
        void AddLink(ILink objLink);

        /// <summary>
        /// add one reagent
        /// </summary>
        /// <param name="objReagent">to be added</param>
        void AddReagent(IReagent objReagent);

        /// <summary>
        /// Add one modification profile
        /// </summary>
        /// <param name="profile">to be added</param>
        void AddModificationProfile(IModificationProfile profile);

        /// <summary>
        /// Add one oligo modification profile
        /// </summary>
        /// <param name="profile">Refer to DES</param>
        void AddOligoModificationProfile(IOligoModificationProfile profile);

        /// <summary>
        /// Add one BuildingBlock
        /// </summary>
        /// <param name="objBB">to be added</param>
        void AddBuildingBlock(IBuildingBlock  objBB);

        /// <summary>
        /// modify one modification
        /// </summary>
        /// <param name="oldModName">old Modification Name</param>
        /// <param name="newMod">new Modification</param>
        void ModifyModification(string oldModName, IModification newMod);

        /// <summary>
        /// Same as ModifyModification but operating on oligo modifications.
        /// </summary>
        /// <param name="oldModCode">Refer to DES</param>
        /// <param name="newMod">Refer to DES</param>
        void ModifyOligoModification(string oldModCode, IOligoModification newMod);		

        /// <summary>
        /// modify one link
        /// </summary>
        /// <param name="oldName">old Name</param>
        /// <param name="newItem">new Link</param>
        void ModifyLink(string oldName, ILink newItem);

        /// <summary>
        /// modify one reagent
        /// </summary>
        /// <param name="oldName">old Name</param>
        /// <param name="newItem">new Reagent</param>
        void ModifyReagent(string oldName, IReagent newItem);

        /// <summary>
        /// modify one modification profile
        /// </summary>
        /// <param name="newProfile">new modification profile</param>
        void ModifyModificationProfile(IModificationProfile newProfile);
        /// <summary>
        /// Same as ModifyModificationProfile but operating on oligo modification profiles.
        /// </summary>
        /// <param name="oldName">old Name</param>
        /// <param name="newProfile">Refer to DES </param>
        void ModifyOligoModificationProfile(string oldName, IOligoModificationProfile newProfile);

        /// <summary>
        /// modify an existing category
        /// </summary>
        /// <param name="newCategory">cagetory</param>
        void ModifyModificationCategory(IModificationCategory newCategory);

        /// <summary>
        /// modify one BuildingBlock
        /// </summary>
        /// <param name="oldName">old Name</param>
        /// <param name="newBB">new Reagent</param>
        void ModifyBuildingBlock(string oldName, IBuildingBlock newBB);

        /// <summary>
        /// delete one modification
        /// </summary>
        /// <param name="deleteItem">item to be deleted</param>
        void DeleteModification(string deleteItem);
        /// <summary>
        /// Same as DeleteModification but operating on oligo modifications.
        /// </summary>
        /// <param name="deleteItem">Refer to DES</param>
        void DeleteOligoModification(string deleteItem);

        /// <summary>
        ///  delete one link
        /// </summary>
         /// <param name="deleteItem">name of the item to delete</param>
        void DeleteLink(string deleteItem);

        /// <summary>
        /// delete a reagent
        /// </summary>
        /// <param name="deleteItem">item to be deleted</param>
        void DeleteReagent(string deleteItem);
        /// <summary>
        /// delete modification profile
        /// </summary>
        /// <param name="profileID">profile ID</param>
        void DeleteModificationProfile(Guid profileID);

        /// <summary>
        /// Same as DeleteModificatioProfile but operating on oligo modification profiles.
        /// </summary>
        /// <param name="profileName">Refer to DES</param>
        void DeleteOligoModificationProfile(string profileName);

        /// <summary>
        /// delete a modification's category association
        /// Deletes the mapping between a given Modification and any category association it had. If no association exists do nothing.
        /// </summary>
        /// <param name="modificationName">the Modification name</param>
        /// <returns>void</returns>
        void UncategorizeModification(string modificationName );

        /// <summary>
        /// DeleteBuildingBlock
        /// </summary>
        /// <param name="deleteItemNucleoBaseId">item to be deleted</param>
        void DeleteBuildingBlock(string deleteItemNucleoBaseId);

        /// <summary>
        /// save custom dd after making any change
        /// </summary>
        void SaveCustomDataDictionary();

        /// <summary>
        /// reload the data dictionary from disk
        /// </summary>
        /// <returns></returns>
        DataSet ReLoadDataDictionary();

        /// <summary>
        /// Copy From
        /// </summary>
        /// <param name="source">IChemDataDictionary source</param>
        void CopyFrom(IChemDataDictionary source);

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="destination">IChemDataDictionary destination</param>
        void CopyTo(ref IChemDataDictionary destination);

        /// <summary>
        /// Is Equal To
        /// </summary>
        /// <param name="chemDataDictionary">chemDataDictionary</param>
        /// <returns>the result</returns>
        bool Equal(IChemDataDictionary chemDataDictionary);

        /// <summary>
        /// add the gain's element counts into the target's element counts
        /// </summary>
        /// <param name="targetElementCountsList">target</param>
        /// <param name="gainElementCountsList">gain</param>
        void AddElementCountsList(ref SortedList targetElementCountsList, SortedList gainElementCountsList);

        /// <summary>
        /// calculate the deltamasses using the new calculator
        /// </summary>
        /// <param name="strLossFormula">old formula string</param>
        /// <param name="strGainFormula">new formula string</param>
        /// <param name="dDeltaMonoM">return mono mass</param>
        /// <param name="dDeltaAvgM">return average mass</param>
        /// <param name="dDeltaApexM">return apex mass</param>
        void ComputeDeltaMass(string strLossFormula, string strGainFormula, out double dDeltaMonoM, out double dDeltaAvgM, out double dDeltaApexM);

        /// <summary>
        /// convert the input formula to sortedlist.
        /// </summary>
        /// <param name="formula">input formula</param>
        /// <param name="elementCountsList">output sortedlist</param>
        /// <returns>the result</returns>
        bool GetElementCountsList(string formula, out SortedList elementCountsList);

        /// <summary>
        /// Calculate Average Mass, Apex Mass and Mono Mass for the formular
        /// </summary>
        /// <param name="strFormula">Chemical Formula</param>
        /// <param name="dMonoMass">Mono Mass</param>
        /// <param name="dAvgMass">Average Mass</param>
        /// <param name="dApexMass">Apex Mass</param>
        void GetFormulaMass(string strFormula, out double dMonoMass, out double dAvgMass, out double dApexMass);

        /// <summary>
        /// calculate the formula of the peptide chain
        /// </summary>
        /// <param name="seqType">the typs of the peptide chain</param>
        /// <param name="sequence">the array of the peptide chain</param>
        /// <param name="bAddNCTerm">indicate whether add nc-term or not</param>
        /// <param name="formula">the calculated formula</param>
        void GetSequenceFormula(E_SEQUENCE_TYPE seqType, string[] sequence, bool bAddNCTerm, out string formula);

        /// <summary>
        /// subtract the loss's element counts from the target's element counts
        /// </summary>
        /// <param name="targetElementCountsList">target</param>
        /// <param name="lossElementCountsList">loss</param>
        void SubtractElementCountsList(ref SortedList targetElementCountsList, SortedList lossElementCountsList);

        /// <summary>
        /// valid parse formula string
        /// </summary>
        /// <param name="formula">formula string</param>
        /// <param name="elements">output element symbol array</param>
        /// <param name="counts">the count of corresponding element</param>
        /// <returns></returns>
        bool ValidateParseFormula(string formula, out string[] elements, out int[] counts);

        /// <summary>
        /// get all fmoc
        /// </summary>
        /// <returns></returns>
        string[] GetAllFmoc();

        /// <summary>
        /// get all tboc
        /// </summary>
        /// <returns></returns>
        string[] GetAllTboc();

        /// <summary>
        /// get all sampleartifacts
        /// </summary>
        /// <returns></returns>
        string[] GetAllSampleArtifacts();

        /// <summary>
        /// Get all OligoNucleotide DNAMutation
        /// </summary>
        /// <returns></returns>
        IDNAPointMutation[] GetAllDNAMutation();

        /// <summary>
        /// Get all IntactProtein modification
        /// </summary>
        /// <returns></returns>
        IIntactProteinModification[] GetAllIntactProteinModification();


        /// <summary>
        /// Get prediction range from adc_preferences.xml
        /// </summary>
        /// <returns></returns>
        IPredictedModificationMaxLimit GetPredictedModificationMaxLimit();

        /// <summary>
        /// Get building block by symbol, used for OligoNucleotide
        /// </summary>
        /// <param name="symbol">symbol of the building block, used to look up the building block</param>
        /// <returns></returns>
        IBuildingBlock GetOligoBuildingBlock(string symbol);

        /// <summary>
        /// Get building block for nucleo base id, used for OligoNucleotide 
        /// </summary>
        /// <param name="nucleoBaseId">nucleoBaseId</param>
        /// <returns></returns>
        IBuildingBlock GetOligoBuildingBlockByNucleoBaseId(string nucleoBaseId);

        /// <summary>
        /// Gets an array of buildingblocks defined in DD
        /// </summary>
        /// <returns></returns>
        IBuildingBlock[] GetAllOligoBuildingBlocks();

        /// <summary>
        /// Gets an array of buildingblocks defined in DD
        /// </summary>
        /// <returns></returns>
        IBuildingBlock[] GetAllOligoBuildingBlockNoNCTerm();

        /// <summary>
        /// validate whether the sequence string is valid
        /// </summary>
        /// <param name="strSeqStringAA">sequence string</param>
        /// <returns></returns>
        bool ValidateOligoNucleotideSequence(string strSeqStringAA);

        /// <summary>
        /// Validate sequence string  
        /// </summary>
        /// <param name="strSeqStringAA">sequence string</param>
        /// <returns></returns>
        bool ValidateSequenceStringAAs(string strSeqStringAA);

        /// <summary>
        /// ValidateModifications
        /// </summary>
        /// <param name="arrModName">arrModName</param>
        /// <returns></returns>
        bool ValidateModifications(string[] arrModName);
        /// <summary>
        /// ValidateLinks
        /// </summary>
        /// <param name="arrLinkName">arrLinkName</param>
        /// <returns></returns>
        bool ValidateLinks(string[] arrLinkName);

        /// <summary>
        /// This function checks all custom modification profiles for deprecated modifications
        /// </summary>
        /// <param name="profileNames">a list of profile names that need updates</param>
        /// <returns>returns false and a list of profileNames that need updates if there is a problem  </returns>
        bool CheckAllCustomProfilesForDeprecatedMod(out List<string> profileNames);

        /// <summary>
        /// This function checks a custom list of modification profiles for deprecated modifications
        /// </summary>
        /// <param name="profileNames">a list of profile names that should be checked</param>
        /// <param name="profileNeedingUpdate">a list of profile names that needs update</param>
        /// <returns> returns false and a list of profileNames that need updates if there is a problem </returns>
        bool CheckCustomProfilesForDeprecatedMod(List<string> profileNames, out List<string> profileNeedingUpdate);

        /// <summary>
        /// Return True if the building block - specified by a nucleoBaseID - can be used in an Oligo Nucleotide modification that has specificity
        /// of "in chain"
        /// </summary>
        /// <param name="nucleoBaseId"></param>
        /// <returns></returns>
        bool IsBuildingBlockUsedInOligoModSpecificity(string nucleoBaseId);

        /// <summary>
        /// Return True if the building block - specified by a symbol - is used in the molecular information table
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        bool IsBuildingBlockUsedInMolecularInformation(string symbol);

    }

    /// <summary>
    /// IChemDataDictionaryOverrides
    /// </summary>
    public interface IChemDataDictionaryOverrides
    {
        /// <summary>
        /// IMethodCDD
        /// </summary>
        IMethodCDD MethodCDDInformation
        {
            // Holds the method-level dictionary data that the overridden lookups below are
            // answered from.
            get;
            set;
        }
        /// <summary>
        /// GetOverriddenModification
        /// </summary>
        /// <param name="modName">modName</param>
        /// <returns></returns>
        IModification GetOverriddenModification(string modName);
        /// <summary>
        /// GetOverriddenOligoModification
        /// </summary>
        /// <param name="modCode">modCode</param>
        /// <returns></returns>
        IOligoModification GetOverriddenOligoModification(string modCode);
        /// <summary>
        /// GetOverriddenModificationProfile
        /// </summary>
        /// <param name="profile">profile</param>
        /// <returns></returns>
        IModificationProfile GetOverriddenModificationProfile(string profile);
        /// <summary>
        /// GetOverriddenOligoModificationProfile
        /// </summary>
        /// <param name="profile">profile</param>
        /// <returns></returns>
        IOligoModificationProfile GetOverriddenOligoModificationProfile(string profile);
        /// <summary>
        /// GetOverriddenBuildingBlock
        /// </summary>
        /// <param name="buildingBlockSymbol">buildingBlockSymbol</param>
        /// <returns></returns>
        IBuildingBlock GetOverriddenBuildingBlock(string buildingBlockSymbol);
        /// <summary>
        /// GetAllOverriddenModifications
        /// </summary>
        /// <returns></returns>
        IModification[] GetAllOverriddenModifications();
        /// <summary>
        /// GetAllOverriddenOligoModifications
        /// </summary>
        /// <returns></returns>
        IOligoModification[] GetAllOverriddenOligoModifications();
        /// <summary>
        /// GetAllOverriddenModificationProfiles
        /// </summary>
        /// <returns></returns>
        IModificationProfile[] GetAllOverriddenModificationProfiles();
        /// <summary>
        /// GetAllOverriddenOligoModificationProfiles
        /// </summary>
        /// <returns></returns>
        IOligoModificationProfile[] GetAllOverriddenOligoModificationProfiles();
        /// <summary>
        /// GetAllOverriddenOligoBuildingBlocks
        /// </summary>
        /// <returns></returns>
        IBuildingBlock[] GetAllOverriddenOligoBuildingBlocks();
        /// <summary>
        /// IsConsistentWithDD
        /// </summary>
        bool IsConsistentWithDD
        {
            // Reports whether every overridden item in the method still agrees with the current
            // data dictionary.
            get;
        }

        /// <summary>
        /// IsModConsistentWithDD
        /// </summary>
        /// <param name="modification">modification</param>
        /// <returns></returns>
        bool IsModConsistentWithDD(IModification modification);
        /// <summary>
        /// IsModConsistentWithDD
        /// </summary>
        /// <param name="modification">modification</param>
        /// <returns></returns>
        bool IsModConsistentWithDD(IOligoModification modification);
        /// <summary>
        /// IsProfileConsistentWithDD
        /// </summary>
        /// <param name="profile">profile</param>
        /// <returns></returns>
        bool IsProfileConsistentWithDD(IModificationProfile profile);
        /// <summary>
        /// IsProfileConsistentWithDD
        /// </summary>
        /// <param name="profile">profile</param>
        /// <returns></returns>
        bool IsProfileConsistentWithDD(IOligoModificationProfile profile);
        /// <summary>
        /// IsBuildingBlockConsistentWithDD
        /// </summary>
        /// <param name="buildingBlock">buildingBlock</param>
        /// <returns></returns>
        bool IsBuildingBlockConsistentWithDD(IBuildingBlock buildingBlock);
        /// <summary>
        /// AreProteinModificationsConsistentWithDD
        /// </summary>
        /// <returns></returns>
        bool AreProteinModificationsConsistentWithDD();
        /// <summary>
        /// AreProteinModificationProfilesConsistentWithDD
        /// </summary>
        /// <returns></returns>
        bool AreProteinModificationProfilesConsistentWithDD();
        /// <summary>
        /// AreOligoModificationsConsistentWithDD
        /// </summary>
        /// <returns></returns>
        bool AreOligoModificationsConsistentWithDD();
        /// <summary>
        /// AreOligoModificationProfilesConsistentWithDD
        /// </summary>
        /// <returns></returns>
        bool AreOligoModificationProfilesConsistentWithDD();
        /// <summary>
        /// AreOligoBuildingBlocksConsistentWithDD
        /// </summary>
        /// <returns></returns>
        bool AreOligoBuildingBlocksConsistentWithDD();
    }
}
