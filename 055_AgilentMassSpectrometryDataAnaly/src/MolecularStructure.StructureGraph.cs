/*
 * Holds a molecule as a list of atoms plus a list of bonds that refer to atoms by their position
 * in that list, and derives graph data from the two. Initialize builds a per-atom adjacency list
 * from the bonds, then finds the smallest rings of up to seven bonds, then finds articulation
 * points and biconnected components; most graph methods read that adjacency list, so it has to be
 * rebuilt after atoms or bonds change. Ring queries, implicit-hydrogen counting and the Molecule
 * formula build on these results, while BreakBond, the copying constructors and ConnectStructure
 * produce new or enlarged structures. ExportToFile asks the user for a path and writes the
 * structure there as a Molfile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{

    /// <summary>
    /// MolecularStructure.
    /// </summary>
    public class MolecularStructure : IMolecularStructure
	{
        ////-----------------------------------------------------------
        //// --- Begin: interface implementation for IMolecularStructure

        int IMolecularStructure.AtomCount
        {
            get
            {
                return m_Atoms.Count;
            }
        }

        /// <summary>
        /// Returns a new array holding the same atom objects in list order, so atoms added or
        /// removed later do not change a collection already handed out.
        /// </summary>
        ICollection<IAtom> IMolecularStructure.GetAtoms()
        {
            int count = m_Atoms.Count;
            IAtom[] intf_Atoms = new IAtom[count];

            for (int i = 0; i < count; ++i)
            {
                intf_Atoms[i] = m_Atoms[i];
            }
            return intf_Atoms;
        }

        /// <summary>
        /// Same as GetAtoms but for bonds: a new array of the current bond objects in list order.
        /// </summary>
        ICollection<IBond> IMolecularStructure.GetBonds()
        {
            int count = m_Bonds.Count;
            IBond[] intf_Bonds = new IBond[count];

            for (int i = 0; i < count; ++i)
            {
                intf_Bonds[i] = m_Bonds[i];
            }

            return intf_Bonds;
        }

        /// <summary>
        /// Fills atomA and atomB with the bond's two ends, and when a stored ring contains the bond
        /// also fills in the next bond of that ring: connectingAtom is the end it shares with the
        /// given bond and neighborAtom is its far end. The cast throws InvalidCastException for an
        /// IBond that is not a Bond. Returns false with both extra outputs null when no stored ring
        /// holds the bond.
        /// </summary>
        bool IMolecularStructure.BondIsOnARing(IBond bond, out IAtom atomA, out IAtom atomB, out IAtom connectingAtom, out IAtom neighborAtom)
        {
            Bond bnd = (Bond)bond;
            atomA = m_Atoms[bnd.IndexAtom1];
            atomB = m_Atoms[bnd.IndexAtom2];
            connectingAtom = null;
            neighborAtom = null;


            // FindRing returns null when no ring holds the bond; otherwise the bonds start with
            // this bond and walk around the ring, so index 1 is a bond touching it.
            BondCollection coll = FindRing(bnd);
            if (coll == null)
            {
                return false;
            }
            // Example: for ring bonds 0-1, 1-2, 2-3, 3-4, 4-5, 5-0 and the bond 0-1, coll[1] may
            // be 1-2; then other1 is atom 1, which equals atomB, so connectingAtom is atom 1 and
            // neighborAtom is atom 2.
            Bond otherBond = coll[1];
            IAtom other1 = m_Atoms[otherBond.IndexAtom1];
            IAtom other2 = m_Atoms[otherBond.IndexAtom2];
            // Atoms are compared as object references here, so the check finds the shared end only
            // because both sides come from the same m_Atoms list.
            if ((other1 == atomA) || (other1 == atomB))
            {
                connectingAtom = other1;
                neighborAtom = other2;
            }
            else
            {
                connectingAtom = other2;
                neighborAtom = other1;
            }
            return true;
        }

        //-----------------------------------------------------------
        // --- End: interface implementation for IMolecularStructure
        //-----------------------------------------------------------


        #region private members


        private string m_Name;
        private string m_UserInitials;
        private string m_ProgramName;
        private DateTime m_DateAndTime;
        private string m_DimCode;
        private int m_ScalingFactor1;
        private double m_ScalingFactor2;
        private double m_Energy;
        private int m_RegistryNumber;
        private string m_Comment;

        //--------------------------------------------
        // Description of molecular structure
        //--------------------------------------------
        private BondCollection m_Bonds = new BondCollection();
        /// <summary>
        /// An atom's position in this list is its index everywhere bonds and adjacency entries
        /// refer to it; AddAtom and RenumberAtoms keep Atom.Index equal to that position.
        /// </summary>
        private AtomCollection m_Atoms = new AtomCollection();
        /// <summary>
        /// One entry per atom, in the same order as m_Atoms, filled by BuildAdjacencyList; it goes
        /// stale when atoms or bonds are added or removed until Initialize runs again.
        /// </summary>
        private List<AdjacencyInfoList> m_AtomsAdjacencyList = new List<AdjacencyInfoList>();
        //--------------------------------------------
        // Description of graph
        //--------------------------------------------
        private AtomCollection m_ArticulationPoints = new AtomCollection();
        /// <summary>
        /// Each entry is the bond set of one biconnected component, gathered by the recursive
        /// AnalyzeMoleculeGraph.
        /// </summary>
        private List<BondCollection> m_BiconnectedComponents = new List<BondCollection>();
        /// <summary>
        /// Replaced by Initialize with the result of FindRings(-1, 7), so a list obtained earlier
        /// through SimpleRings does not see later ring updates.
        /// </summary>
        private List<BondCollection> m_Rings = new List<BondCollection>();
        //--------------------------------------------
        // Extended properties
        //--------------------------------------------
        private Dictionary<string, int> m_ValenceTable = new Dictionary<string, int>(10);
        private StructurePropertyDictionary m_ExtendedProperties = new StructurePropertyDictionary();
        #endregion


        #region public properties
        /// <summary>
        /// Name of molecule
        /// </summary>
        public string Name
        {
            get 
            { 
                return m_Name; 
            }
            internal set 
            { 
                m_Name = value; 
            }
        }

        /// <summary>
        /// Preferably user initials or similar
        /// </summary>
        public string UserInitials
        {
            get 
            { 
                return m_UserInitials; 
            }
            internal set 
            { 
                m_UserInitials = value; 
            }
        }

        /// <summary>
        /// Program's name
        /// </summary>
        public string ProgramName
        {
            get 
            { 
                return m_ProgramName; 
            }
            internal set 
            { 
                m_ProgramName = value; 
            }
        }

        /// <summary>
        /// Date and time
        /// </summary>
        public DateTime DateAndTime
        {
            get { return m_DateAndTime; }
            internal set { m_DateAndTime = value; }
        }

        /// <summary>
        /// Dimensionality of structures, which can be: '3D',...
        /// </summary>
        public string DimCode
        {
            get 
            { 
                return m_DimCode; 
            }
            internal set 
            { 
                m_DimCode = value; 
            }
        }

        /// <summary>
        /// factor to convert coordinate values in x-direction (millimeters)
        /// </summary>
        public int ScalingFactor1
        {
            get 
            { 
                return m_ScalingFactor1; 
            }
            internal set 
            { 
                m_ScalingFactor1 = value; 
            }
        }
        /// <summary>
        /// Factor to convert coordinate values in y-direction (millimeters)
        /// </summary>
        public double ScalingFactor2
        {
            get 
            { 
                return m_ScalingFactor2; 
            }
            internal set 
            { 
                m_ScalingFactor2 = value; 
            }
        }
        /// <summary>
        /// Compound-dependent constant characterizing the total energy of the molecular model
        /// </summary>
        public double Energy
        {
            get
            {
                return m_Energy;
            }
            internal set
            {
                m_Energy = value;
            }
        }
        /// <summary>
        /// Reserved for future use as a registry number in PubChem.
        /// </summary>
        public int RegistryNumber
        {
            get 
            { 
                return m_RegistryNumber; 
            }
            internal set 
            { 
                m_RegistryNumber = value; 
            }
        }
        /// <summary>
        /// Stores date & origin of entire SD file.// Also called "REGNO line"
        /// </summary>
        public string Comment
        {
            get 
            { 
                return m_Comment; 
            }
            internal set 
            { 
                m_Comment = value; 
            }
        }



        internal BondCollection Bonds
        {
            get { return m_Bonds; }
        }

        internal AtomCollection Atoms
        {
            get { return m_Atoms; }
        }


        /// <summary>
        /// Starts true; once set to false the Molecule property returns null.
        /// </summary>
        bool m_IsValid = true;
        public bool IsValid
        {
            get { return m_IsValid; }
            set { m_IsValid = value; }
        }

        /// <summary>
        /// Retrieve total charge of structure by summing over all atom charges.
        /// </summary>
        public int TotalCharge
        {
            get
            {
                // Example: atoms with charges +1, -1 and 0 give 0, while HasCharge is still true;
                // an empty structure also gives 0.
                int accum = 0;
                foreach (Atom atm in m_Atoms)
                {
                    accum += atm.Charge;
                }
                return accum;
            }
        }

        /// <summary>
        /// Return true if any atom has a charge.
        /// </summary>
        public bool HasCharge
        {
            get
            {
                // Stops at the first charged atom, so a zwitterion whose charges cancel still
                // reports true.
                foreach (Atom atm in m_Atoms)
                {
                    if (atm.Charge != 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Only filled after AnalyzeMoleculeGraph has run, which Initialize does; before that the
        /// collection is empty.
        /// </summary>
        internal AtomCollection ArticulationPoints
        {
            get { return m_ArticulationPoints; }
        }
        internal List<BondCollection> BiconnectedComponents
        {
            get { return m_BiconnectedComponents; }
        }

        /// <summary>
        /// Rings are bond collections of at most seven bonds each, as chosen in Initialize.
        /// </summary>
        internal List<BondCollection> SimpleRings
        {
            get
            {
                return m_Rings;
            }
        }

        /// <summary>
        /// This collection stores special (non-obligatory) properties. List of properties is extensive and
        /// reserved for future use.
        /// </summary>
        public StructurePropertyDictionary ExtendedProperties
        {
            get
            {
                return m_ExtendedProperties;
            }

        }

        /// <summary>
        /// Molecular structure as a molecule.
        /// </summary>
        public Molecule Molecule
        {
            get
            {
                // Builds a formula by adding each atom's element (or parsed alias) plus its
                // implicit hydrogens; an invalid structure gives null before any work.
                if (m_IsValid == false)
                {
                    return null;
                }

                Molecule result = new Molecule();
                foreach (Atom atm in m_Atoms)
                {
                    // A single atom whose symbol is not in the periodic table discards everything
                    // built so far and makes the whole property null.
                    if (PeriodicTable.Contains(atm.Symbol) == false)
                    {
                        return null;
                    }
                    Molecule mol;
                    // An aliased atom contributes its parsed formula once and no implicit
                    // hydrogens; if the alias fails to parse, the atom is skipped and the loop
                    // continues.
                    if (string.IsNullOrEmpty(atm.Alias) == false)
                    {
                        try
                        {
                            mol = Molecule.Parse(atm.Alias);
                            if (mol != null)
                            {
                                result.Add(mol, 1);
                            }
                        }
                        catch (Exception)
                        {
                            //  just skip invalid result
                            continue;
                        }
                    }
                    else
                    {
                        //--------------------------------------------------------
                        //  For isotopic correct molecules, atoms with.
                        //  non-default isotopes will look like this:
                        //
                        //   [15N]
                        //
                        //  Note use of mass number (15) and not difference (+1)
                        //  (which would be written [+1N]
                        //--------------------------------------------------------
                        if (atm.MassDifference != 0)
                        {
                            // Example: a nitrogen with IsotopeMass 15 becomes the element string
                            // "[15N]"; invariant culture keeps the number free of locale-specific
                            // formatting.
                            string isotopeMassNumber = atm.IsotopeMass.ToString(CultureInfo.InvariantCulture) + atm.Symbol;
                            result.AddElements("[" + isotopeMassNumber + "]", 1);
                        }
                        else
                        {
                            result.AddElements(atm.Symbol, 1);
                        }
                        // Hydrogens come from bond orders, charge and radical state as computed by
                        // GetImplicitHForAtom, so they match the counts used elsewhere in this
                        // class.
                        int Ncount = GetImplicitHForAtom(atm);
                        result.AddElements("H", Ncount);
                    }
                }
                return result;
            }
        }


        #endregion

        /// <summary>
        /// Convenience overload that builds a throwaway tree root and only yields the bonds of the
        /// walk.
        /// </summary>
        internal IEnumerable<Bond> BreadthFirst(Atom start)
        {
            var root = new AtomTreeNode(start);
            foreach (Bond bnd in BreadthFirst(start, root))
            {
                yield return bnd;
            }
        }

        /// <summary>
        /// Walks the graph breadth first from start and yields, for each newly reached atom, the
        /// bond it was reached through, while growing a tree under rootNode in the same order. The
        /// atom queue and the node queue are kept in step, so the node at the front always belongs
        /// to the atom at the front. The method is an iterator: nothing runs until it is
        /// enumerated, and the tree is only complete after enumeration ends. It reads
        /// m_AtomsAdjacencyList, so that list has to be current.
        /// </summary>
        internal IEnumerable<Bond> BreadthFirst(Atom start, AtomTreeNode rootNode)
        {
            SearchMarker[] marker = new SearchMarker[m_Atoms.Count];
            int[] length = new int[m_Atoms.Count];
            int[] predecessor = new int[m_Atoms.Count];

            Queue<int> queue = new Queue<int>(m_Atoms.Count);
            Queue<AtomTreeNode> nodeQueue = new Queue<AtomTreeNode>(m_Atoms.Count);

            int atomIndex;

            // GetIndexForAtom maps the start atom object to its position, which is the index used
            // by the marker and adjacency arrays.
            atomIndex = m_Atoms.GetIndexForAtom(start);
            marker[atomIndex] = SearchMarker.Gray;
            length[atomIndex] = 0;
            predecessor[atomIndex] = -1;
            queue.Enqueue(atomIndex);
            nodeQueue.Enqueue(rootNode);

            foreach (Atom atm in m_Atoms)
            {
                atomIndex = m_Atoms.GetIndexForAtom(atm);
                marker[atomIndex] = SearchMarker.White;
                length[atomIndex] = int.MaxValue;
                predecessor[atomIndex] = -1;
            }

            while (queue.Count > 0)
            {
                // Peek keeps the atom and its tree node at the front while their neighbours are
                // expanded; both queues are dequeued together only afterwards.
                int ai = queue.Peek();
                AtomTreeNode currentNode = nodeQueue.Peek();
                AdjacencyInfoList adjInfoList = m_AtomsAdjacencyList[ai];
                foreach (AdjacencyInfo info in adjInfoList)
                {
                    if (marker[info.AtomIndex] == SearchMarker.White)
                    {
                        marker[info.AtomIndex] = SearchMarker.Gray;
                        length[info.AtomIndex] = length[ai] + 1;
                        predecessor[info.AtomIndex] = ai;
                        queue.Enqueue(info.AtomIndex);
                        // The child node is queued right behind its atom index, which keeps the
                        // two queues aligned for the later Peek calls.
                        nodeQueue.Enqueue(currentNode.AddChild(m_Atoms[info.AtomIndex]));
                        yield return info.ConnectingBond;
                    }
                }
                queue.Dequeue();
                nodeQueue.Dequeue();
                // Black marks an atom whose neighbours have all been examined.
                marker[ai] = SearchMarker.Black;
            }
        }

        /// <summary>
        /// Depth-first walk from start that yields, for every atom discovered after the first, the
        /// bond to the atom that led to it; bonds that close a cycle are not yielded, which
        /// BreakBond makes up for.
        /// </summary>
        internal IEnumerable<Bond> DepthFirst(Atom start)
        {
            int[] predecessor = new int[m_Atoms.Count];
            int[] discoverTime = new int[m_Atoms.Count];

            foreach (Bond bnd in DepthFirst(start, predecessor, discoverTime))
            {
                yield return bnd;
            }
        }

        /// <summary>
        /// Iterative depth-first search on an explicit stack. An atom can be pushed several times;
        /// the first time it is on top while White it is discovered, turns Gray and pushes its
        /// White neighbours. When it is seen on top again while Gray, everything pushed above it is
        /// done, so it turns Black and is popped; Black copies are popped without work. Atoms not
        /// reachable from start are never visited.
        /// </summary>
        private IEnumerable<Bond> DepthFirst(Atom start, int[] predecessor, int[] discoverTime)
        {
            SearchMarker[] marker = new SearchMarker[m_Atoms.Count];
            int[] finishTime = new int[m_Atoms.Count];
            int[] minDiscoverTime = new int[m_Atoms.Count];

            Stack<int> stack = new Stack<int>(m_Atoms.Count);

            // Times start at 1 so that 0 can stand for "not discovered" in the arrays below.
            int time = 1;
            int atomIndex;

            foreach (Atom atm in m_Atoms)
            {
                atomIndex = m_Atoms.GetIndexForAtom(atm);
                marker[atomIndex] = SearchMarker.White;
                discoverTime[atomIndex] = 0; // indicates "not discovered"
                minDiscoverTime[atomIndex] = 0; // indicates "not discovered"
                finishTime[atomIndex] = 0; // indicates "nothing finished"
                predecessor[atomIndex] = -1;
            }

            atomIndex = m_Atoms.GetIndexForAtom(start);
            stack.Push(atomIndex);

            while (stack.Count > 0)
            {
                int v = stack.Peek();
                // predecessor[v] holds the atom that pushed v last before v was discovered, which
                // is the atom that was on top just below v, so the yielded bond follows the actual
                // search path.
                if (marker[v] == SearchMarker.White)
                {
                    marker[v] = SearchMarker.Gray;
                    discoverTime[v] = time++;
                    minDiscoverTime[v] = discoverTime[v];

                    // For all atoms u adjacent to v push back
                    // into stack unless already gray or black
                    AdjacencyInfoList adjInfoList = m_AtomsAdjacencyList[v];

                    foreach (AdjacencyInfo info in adjInfoList)
                    {
                        if (marker[info.AtomIndex] == SearchMarker.White)
                        {
                            predecessor[info.AtomIndex] = v;
                            stack.Push(info.AtomIndex);
                        }
                        else
                        {
                            // A neighbour that is already Gray or Black lowers v's minimum
                            // discovery time, as in a low-point computation.
                            minDiscoverTime[v] = Math.Min(minDiscoverTime[v], discoverTime[info.AtomIndex]);
                        }
                    }
                    // Example: for a chain 0-1-2 searched from 0, atom 0 has no predecessor and
                    // yields nothing, then atom 1 yields bond 1-0 and atom 2 yields bond 2-1.
                    if (predecessor[v] >= 0)
                    {
                        yield return m_Bonds.GetConnectingBond(v, predecessor[v]);
                    }
                }
                else if (marker[v] == SearchMarker.Gray)
                {
                    // Finishing happens on the second visit to the top of the stack, after all
                    // atoms pushed by v have been popped.
                    marker[v] = SearchMarker.Black;
                    finishTime[v] = time++;
                    int u = predecessor[v];
                    if (predecessor[v] >= 0)
                    {
                        // Passes the lowest discovery time reached from v's subtree up to its
                        // predecessor.
                        minDiscoverTime[u] = Math.Min(minDiscoverTime[u], minDiscoverTime[v]);
                    }
                    stack.Pop();

                }
                else
                {
                    // A Black atom on top is a leftover duplicate push and is discarded.
                    stack.Pop();
                }
            }
        }



        /// <summary>
        /// Detemines the number subtrees of the structure. 
        /// </summary>
        /// <returns>Returns the number of subtrees in the structure</returns>
        internal int DetermineSubTrees()
        {
            // Requires at least one atom, since the tree is rooted at the first atom in the list.
            Atom start = m_Atoms[0];
            AtomTreeNode rootNode = new AtomTreeNode(start);
            // The empty loop body only drives the lazy BreadthFirst iterator to the end, because
            // the tree under rootNode is built as a side effect of enumeration.
            foreach (Bond bnd in BreadthFirst(start, rootNode))
            {
            }
            int count = 0;
            int ticks1 = Environment.TickCount;
            // The anonymous delegate captures count and increments it once per call from
            // EnumSubTrees.
            rootNode.EnumSubTrees(delegate(AtomTreeNode root, AtomTreeNodeSet leaves) { count++; });
            int ticks2 = Environment.TickCount;
            return count;
        }

        /// <summary>
        /// White means undiscovered, Gray discovered but not finished, Black finished; Black is the
        /// enum's zero value, so new marker arrays start Black and the searches set every atom to
        /// White explicitly.
        /// </summary>
        private enum SearchMarker { Black, White, Gray }


        /// <summary>
        /// Clears earlier results and runs the recursive low-point search from atom 0, so only the
        /// part of the graph connected to atom 0 is analysed and at least one atom is needed.
        /// Discovery time 0 means unvisited, and time starts at 1 so the root is recognised by
        /// discovery time 1.
        /// </summary>
        internal virtual void AnalyzeMoleculeGraph()
        {
            int[] discoverTime = new int[m_Atoms.Count];
            int[] minDiscoverTime = new int[m_Atoms.Count];
            List<int> articulationPoints = new List<int>(m_Atoms.Count);
            // Holds the bonds met so far; each biconnected component is popped off it when the
            // search finds that a child subtree cannot reach above its parent.
            Stack<Bond> biconnStack = new Stack<Bond>(m_Bonds.Count);

            int time = 1;

            for (int i = 0; i < m_Atoms.Count; ++i)
            {
                discoverTime[i] = minDiscoverTime[i] = 0;
            }
            m_ArticulationPoints.Clear();
            m_BiconnectedComponents.Clear();

            // A fromIndex of -1 matches no atom, so the root has no parent bond to skip.
            AnalyzeMoleculeGraph(0, -1, m_BiconnectedComponents, articulationPoints, discoverTime, minDiscoverTime, biconnStack, ref time);

            foreach (int idx in articulationPoints)
            {
                m_ArticulationPoints.Add(m_Atoms[idx]);
            }
        }



        /// <summary>
        /// Recursive depth-first search computing, for each atom, its discovery time and the
        /// smallest discovery time reachable from its subtree through at most one back bond.
        /// Articulation points go into articulationPoints and each biconnected component becomes
        /// one BondCollection in biconnComponents.
        /// </summary>
        private void AnalyzeMoleculeGraph(int visitIndex, int fromIndex, List<BondCollection> biconnComponents, List<int> articulationPoints,
                                        int[] discoverTime, int[] minDiscoverTime, Stack<Bond> biconnStack, ref int time)
        {
            // Every atom starts with its low point equal to its own discovery time.
            minDiscoverTime[visitIndex] = minDiscoverTime[visitIndex] = discoverTime[visitIndex] = time++;
            AdjacencyInfoList adjInfoList = m_AtomsAdjacencyList[visitIndex];
            foreach (AdjacencyInfo info in adjInfoList)
            {
                // The bond straight back to the parent is skipped by atom index so it does not
                // count as a back bond.
                if (info.AtomIndex != fromIndex)
                {
                    // Unvisited neighbours (time 0) and earlier-discovered ancestors have smaller
                    // times, so their bond is pushed; a later-discovered descendant is skipped
                    // because its back bond was already pushed from the descendant's side.
                    if (discoverTime[info.AtomIndex] < discoverTime[visitIndex])
                    {
                        biconnStack.Push(m_Bonds.GetConnectingBond(visitIndex, info.AtomIndex));
                    }

                    // Discovery time 0 marks a tree bond: the neighbour is explored before v's low
                    // point is updated from the child's.
                    if (discoverTime[info.AtomIndex] == 0)
                    {
                        AnalyzeMoleculeGraph(info.AtomIndex, visitIndex, biconnComponents, articulationPoints, discoverTime, minDiscoverTime, biconnStack, ref time);

                        minDiscoverTime[visitIndex] = Math.Min(minDiscoverTime[visitIndex], minDiscoverTime[info.AtomIndex]);

                        // The root's first child always gets time 2, so any later child of the
                        // root with another time was not reached from the first subtree; the root
                        // then has at least two subtrees. Example: root 0 with unlinked neighbours
                        // 1 and 2 gives times 2 and 3, so atom 0 is added.
                        if ((discoverTime[visitIndex] == 1) && (discoverTime[info.AtomIndex] != 2))
                        {
                            //for root node, articulation condition
                            articulationPoints.Add(visitIndex);
                        }
                        else if ((discoverTime[visitIndex] != 1) && (minDiscoverTime[info.AtomIndex] >= discoverTime[visitIndex]))
                        {
                            // For a non-root atom, a child whose subtree cannot reach anything
                            // discovered before v means removing v separates that subtree.
                            articulationPoints.Add(visitIndex);
                        }

                        // When the child cannot reach above v, the bonds on the stack down to and
                        // including the v-child bond form one biconnected component. Example: for
                        // a bridge from v to a leaf w, the top of the stack is v-w alone, so it
                        // becomes a one-bond component.
                        if (minDiscoverTime[info.AtomIndex] >= discoverTime[visitIndex])
                        {
                            BondCollection biconnCmp = new BondCollection();
                            while (biconnStack.Count > 0)
                            {
                                Bond bnd = biconnStack.Pop();
                                biconnCmp.Add(bnd);
                                if (((bnd.IndexAtom1 == visitIndex) && (bnd.IndexAtom2 == info.AtomIndex)) || ((bnd.IndexAtom2 == visitIndex) && (bnd.IndexAtom1 == info.AtomIndex)))
                                {
                                    break;
                                }
                            }

                            if (biconnCmp.Count > 0)
                            {
                                biconnComponents.Add(biconnCmp);
                            }
                        }
                    }
                    else
                    {
                        // A neighbour already discovered is a back bond and can lower v's low
                        // point directly.
                        minDiscoverTime[visitIndex] = Math.Min(minDiscoverTime[visitIndex], discoverTime[info.AtomIndex]);
                    }
                }
            }

        }
        /// <summary>
        /// Resolves the atom to its list position and delegates to the index overload.
        /// </summary>
        internal BondCollection GetBondsForAtom(Atom atom)
        {
            int indexAtom = m_Atoms.GetIndexForAtom(atom);
            return GetBondsForAtom(indexAtom);
        }
        /// <summary>
        /// Scans every bond rather than the adjacency list, so it works before BuildAdjacencyList
        /// has run, which itself relies on it; an isolated atom gives an empty collection.
        /// </summary>
        internal BondCollection GetBondsForAtom(int atomIndex)
        {
            BondCollection res = new BondCollection();
            foreach (Bond bnd in m_Bonds)
            {
                if ((bnd.IndexAtom1 == atomIndex) || (bnd.IndexAtom2 == atomIndex))
                {
                    res.Add(bnd);
                }
            }
            return res;
        }
        /// <summary>
        /// Sums bond orders for single, double and triple bonds only; other bond types add nothing.
        /// Example: one double bond plus one SingleOrAromatic bond gives 2 here, while GetBindCount
        /// gives 3.
        /// </summary>
        internal int GetBondCountForAtom(Atom atom)
        {
            BondCollection bonds = GetBondsForAtom(atom);
            int accum = 0;
            foreach (Bond b in bonds)
            {
                switch (b.Type)
                {
                    case BondType.Single:
                        accum += 1;
                        break;
                    case BondType.Double:
                        accum += 2;
                        break;
                    case BondType.Triple:
                        accum += 3;
                        break;
                }
            }
            return accum;
        }

        internal AtomCollection GetNeighbours(Atom atom)
        {
            int indexAtom = m_Atoms.GetIndexForAtom(atom);
            return GetNeighbours(indexAtom);
        }

        /// <summary>
        /// Returns the stored adjacency list itself rather than a copy, so changes made to it
        /// affect later graph searches.
        /// </summary>
        internal AdjacencyInfoList GetAdjacencyInfoList(Atom atom)
        {
            int indexAtom = m_Atoms.GetIndexForAtom(atom);
            return m_AtomsAdjacencyList[indexAtom];
        }

        /// <summary>
        /// Needs a current adjacency list; neighbours come back in adjacency order, one per
        /// connecting bond.
        /// </summary>
        internal AtomCollection GetNeighbours(int index)
        {
            AdjacencyInfoList list = m_AtomsAdjacencyList[index];
            AtomCollection btoms = new AtomCollection();
            foreach (AdjacencyInfo info in list)
            {
                btoms.Add(m_Atoms[info.AtomIndex]);
            }
            return btoms;
        }

        internal int GetImplicitHForAtom(Atom atom)
        {
            int atomIndex = m_Atoms.GetIndexForAtom(atom);
            return GetImplicitHForAtom(atomIndex);
        }
        /// <summary>
        /// Computes hydrogens as the element's standard valence minus the bond order sum, adjusted
        /// for charge and radical state and never below zero. Example: a carbon with one double and
        /// one single bond has bond orders 3 and valence 4, so 1 hydrogen; an N+ with four single
        /// bonds gives 3 - 4 + 1 = 0.
        /// </summary>
        internal int GetImplicitHForAtom(int atomIndex)
        {
            //  implicit valence depends on presence of unshared electrons. 
            //  The sum of all bond orders, adjacent charges and radicals is checked.
            //  If it is below typical for this atom the imlicit hydrogen count is generated.
            int bondOrders = GetBindCount(atomIndex); // sum of attachments (bond order sum)

            int implicitValence;
            Atom attachedAtom = m_Atoms[atomIndex];
            string atomSymbol = attachedAtom.Symbol;

            // For an element missing from the valence table the standard valence equals the bond
            // order sum, so such an atom starts with zero implicit hydrogens.
            int standardValence = m_ValenceTable.ContainsKey(atomSymbol) ? m_ValenceTable[atomSymbol] : bondOrders;
            // A non-zero valence stored on the atom overrides the table.
            if (attachedAtom.Valence != 0)
            {
                standardValence = attachedAtom.Valence;
            }

            implicitValence = standardValence - bondOrders;

            int charge = attachedAtom.Charge;
            // Example: an O- with one single bond gives 2 - 1 - 1 = 0 hydrogens.
            if ((atomSymbol == "N" || atomSymbol == "O" || atomSymbol == "S") && charge == -1)
            {
                implicitValence--;
            }
            else if ((atomSymbol == "N" || atomSymbol == "O" || atomSymbol == "S" || atomSymbol == "P") && charge == 1)
            {
                implicitValence++;
            }
            else if (atomSymbol == "C" && charge != 0)
            {
                // A charged carbon loses one hydrogen whatever the sign of the charge.
                implicitValence--;
            }
            else if (atomSymbol == "B" && charge == -1)
            {
                // B- gains one, so a boron with three single bonds and charge -1 gets 3 - 3 + 1 =
                // 1.
                implicitValence++;
            }

            Radical radical = attachedAtom.Radical;
            // Singlet and triplet radicals remove two hydrogens, a doublet removes one.
            if (radical == Radical.Singlet || radical == Radical.Triplet)
            {
                implicitValence -= 2;
            }
            else if (radical == Radical.Doublet)
            {
                implicitValence--;
            }

            // Clamping keeps hypervalent or over-bonded atoms at zero rather than negative.
            if (implicitValence < 0)
            {
                implicitValence = 0;
            }
            return implicitValence;
        }

        /// <summary>
        /// Sums bond orders through the adjacency list; the two aromatic query types count as
        /// double (2) and single (1), and any other type adds nothing. Example: an aromatic carbon
        /// with one DoubleOrAromatic and one SingleOrAromatic bond gives 3, leaving 1 hydrogen for
        /// valence 4.
        /// </summary>
        private int GetBindCount(int atomIndex)
        {
            AdjacencyInfoList adjInfoList = m_AtomsAdjacencyList[atomIndex];
            int bondOrders = 0;
            foreach (AdjacencyInfo adjInfo in adjInfoList)
            {
                switch (adjInfo.ConnectingBond.Type)
                {
                    case BondType.Single:
                        bondOrders++;
                        break;
                    case BondType.Double:
                        bondOrders += 2;
                        break;
                    case BondType.Triple:
                        bondOrders += 3;
                        break;
                    case BondType.DoubleOrAromatic:
                        bondOrders += 2; // count as aromatic
                        break;
                    case BondType.SingleOrAromatic:
                        bondOrders += 1; // count as aromatic
                        break;
                }
            }
            return bondOrders;
        }




        /// <summary>
        /// Looks for another route between the two ends of bond. Returns null when either end has
        /// no other bond. When an end has exactly two bonds it returns only the other bond at that
        /// end, not a full path. Otherwise DetermineChains collects chains from IndexAtom1 to
        /// IndexAtom2 and the chain with the fewest bonds is returned, or null when none was found.
        /// </summary>
        internal BondCollection DetermineClosedPath(Bond bond)
        {
            //--------------------------------------------------
            // initialize auxilary members
            //--------------------------------------------------
            int[] visited = new int[m_Atoms.Count];

            List<BondCollection> chains = new List<BondCollection>();
            Stack<Bond> bondStack = new Stack<Bond>();

            for (int idx = 0; idx < m_Atoms.Count; idx++)
            {
                visited[idx] = 0;
            }

            //--------------------------------------------------
            //  If we have a two bonded atom we shortcut 
            //  and just return the other bond as a result
            //--------------------------------------------------
            AdjacencyInfoList startBondadjList = m_AtomsAdjacencyList[bond.IndexAtom1];
            AdjacencyInfoList endBondadjList = m_AtomsAdjacencyList[bond.IndexAtom2];
            // An adjacency count of one means the bond is that atom's only bond, so no closed path
            // can pass through it.
            if (startBondadjList.Count == 1 || endBondadjList.Count == 1)
            {
                return null;
            }
            else if (startBondadjList.Count == 2)
            {
                BondCollection closedpath1 = new BondCollection();
                // The other bond at this end is identified by comparing the first adjacency's bond
                // with the given bond by atom indices in the same order.
                if (startBondadjList[0].ConnectingBond.IndexAtom1 == bond.IndexAtom1 && startBondadjList[0].ConnectingBond.IndexAtom2 == bond.IndexAtom2)
                {
                    closedpath1.Add(startBondadjList[1].ConnectingBond);
                }
                else
                {
                    closedpath1.Add(startBondadjList[0].ConnectingBond);
                }

                return closedpath1;
            }
            else if (endBondadjList.Count == 2)
            {
                BondCollection closedpath1 = new BondCollection();
                if (endBondadjList[0].ConnectingBond.IndexAtom1 == bond.IndexAtom1 && endBondadjList[0].ConnectingBond.IndexAtom2 == bond.IndexAtom2)
                {
                    closedpath1.Add(endBondadjList[1].ConnectingBond);
                }
                else
                {
                    closedpath1.Add(endBondadjList[0].ConnectingBond);
                }

                return closedpath1;
            }

            // Starts at depth count 0 with an empty stack, so the given bond itself, a chain with
            // no intermediate atom, is never recorded.
            DetermineChains(bond.IndexAtom1, bond.IndexAtom2, visited, 0, bondStack, chains);
            if (chains.Count > 0)
            {
                // The strict less-than keeps the earliest chain among equally short ones.
                int minChainCount = Int32.MaxValue;
                int minChainIndex = -1;

                for (int idx = 0; idx < chains.Count; idx++)
                {
                    BondCollection chain = chains[idx];
                    if (chain.Count < minChainCount)
                    {
                        minChainCount = chain.Count;
                        minChainIndex = idx;
                    }
                }
                return chains[minChainIndex];
            }
            return null;

        }

        /// <summary>
        /// Recursive depth-first search from startIndex that keeps the bonds of the current path on
        /// bondStack. Reaching findIndex through at least one intermediate atom records the path
        /// plus the final bond as a chain. Atoms are marked in visited with increasing numbers and
        /// those marks stay set after the recursion returns.
        /// </summary>
        private bool DetermineChains(int startIndex, int findIndex, int[] visited, int count, Stack<Bond> bondStack, List<BondCollection> chains)
        {
            AdjacencyInfoList adjInfoList = m_AtomsAdjacencyList[startIndex];
            bool hasFoundStop = false;
            foreach (AdjacencyInfo info in adjInfoList)
            {
                if (visited[info.AtomIndex] == 0)
                {
                    if (info.AtomIndex == findIndex)
                    {
                        if (bondStack.Count > 0) // do not add length two chains
                        {
                            bondStack.Push(info.ConnectingBond);
                            BondCollection chain = new BondCollection();
                            // Enumerating a Stack yields the most recently pushed bond first, so
                            // each chain runs from the findIndex end back toward the start.
                            foreach (Bond tmpBnd in bondStack)
                            {
                                chain.Add(tmpBnd);
                            }
                            chains.Add(chain);
                            bondStack.Pop();
                        }

                        // Reaching the target also ends the search at this level, skipping
                        // startIndex's remaining neighbours.
                        visited[info.AtomIndex] = ++count;
                        return true;
                    }
                    else
                    {
                        bondStack.Push(info.ConnectingBond);

                        visited[info.AtomIndex] = ++count;
                        DetermineChains(info.AtomIndex, findIndex, visited, count, bondStack, chains);

                        // Popping on return makes the stack match the current path again; the
                        // visited mark is left in place.
                        bondStack.Pop();
                    }
                }
            }
            return hasFoundStop;
        }

        /// <summary>
        /// Returns a set of smallest rings within the size limits (-1 disables a limit). A
        /// depth-first search first collects one closing bond per independent cycle, which sets how
        /// many rings to keep. Then every ring through each closing bond is gathered, sorted by
        /// size, reduced to one ring per atom set, and cut down to that count.
        /// </summary>
        internal List<BondCollection> FindRings(int minSize, int maxSize)
        {
            //---------------------------------------------------------------
            // build dictionary keyed off values so we can easily mark atom and bonds as visited
            //---------------------------------------------------------------
            Dictionary<object, bool> visited = new Dictionary<object, bool>();

            // Atoms and bonds share one dictionary keyed by object, so FindRingBonds can mark both
            // kinds in the same structure.
            foreach (Atom atm in m_Atoms)
            {
                visited.Add(atm, false);
            }
            foreach (Bond bnd in m_Bonds)
            {
                visited.Add(bnd, false);
            }

            BondCollection ringBonds = new BondCollection();
            // Starting a search from each atom not yet reached covers every disconnected fragment.
            foreach (Atom atm in m_Atoms)
            {
                if (visited[atm] == false)
                {
                    FindRingBonds(atm, visited, ringBonds);
                }
            }

            // Each bond is examined once and every non-tree bond closes one cycle, so this equals
            // bonds minus atoms plus fragments. Example: naphthalene has 11 bonds, 10 atoms and
            // one fragment, giving 2 rings.
            int nSSSRRingsCount = ringBonds.Count;

            List<BondCollection> rings = new List<BondCollection>();
            foreach (Bond bnd in ringBonds)
            {
                rings.AddRange(FindRings(bnd, minSize, maxSize, true));
            }

            // sort rings from smaller rings to larger rings
            rings.Sort(delegate(BondCollection a, BondCollection b)
            { 
                // Sorting ascending by bond count puts the smallest rings first so the uniqueness
                // pass keeps them; List.Sort is not stable, so rings of equal size may change
                // order.
                return a.Count - b.Count; 
            });

            //---------------------------------------------------------------

            // remember the MCB (minimum cycle basis) contains only
            // rings with unique bond sets

            //---------------------------------------------------------------


            Dictionary<String, BondCollection> mcb = new Dictionary<string, BondCollection>(rings.Count);
            foreach (BondCollection bc in rings)
            {
                // The signature is built from atom indices, so two rings over the same atoms count
                // as one ring.
                string key = ComputeSignature(bc);
                if (!mcb.ContainsKey(key))
                {
                    mcb.Add(ComputeSignature(bc), bc);
                }
            }

            rings.Clear();

            rings.AddRange(mcb.Values);

            // Example: with 2 closing bonds and 4 unique rings, the last 2 are removed; with fewer
            // unique rings than closing bonds nothing is removed.
            if (nSSSRRingsCount <= rings.Count)
            {
                rings.RemoveRange(nSSSRRingsCount, rings.Count - nSSSRRingsCount);
            }

            return rings;
        }

        /// <summary>
        /// Copies the first stored ring containing bond and returns its bonds in walking order,
        /// starting with bond; returns null when no stored ring holds it.
        /// </summary>
        internal BondCollection FindRing(Bond bond)
        {
            BondCollection knownRing = null;
            foreach (BondCollection ring in m_Rings)
            {
                if (ring.Contains(bond))
                {
                    knownRing = new BondCollection();
                    knownRing.AddRange(ring);
                    break;
                }
            }

            if (knownRing == null)
            {
                return null;
            }

            // After the first step only one remaining bond touches the current bond, the next one
            // around the ring, so the walk continues in one direction until the copy is empty.
            BondCollection orderedRing = new BondCollection();
            Bond current = bond;
            orderedRing.Add(current);
            knownRing.Remove(current);
            // Each pass moves to the first remaining bond sharing an atom with the current one and
            // removes it from the copy.
            while (knownRing.Count > 0)
            {
                foreach (Bond r in knownRing)
                {
                    if (r.IndexAtom1 == current.IndexAtom1 || r.IndexAtom1 == current.IndexAtom2 ||
                           r.IndexAtom2 == current.IndexAtom1 || r.IndexAtom2 == current.IndexAtom2)
                    {
                        current = r;
                        break;
                    }
                }
                orderedRing.Add(current);
                knownRing.Remove(current);
            }


            return orderedRing;
        }
        /// <summary>
        /// For every stored ring through the atom, returns the ring's bonds ordered to leave the
        /// atom by one ring bond, go around the ring, and come back by the other. Uses atom.Index,
        /// so it relies on Index matching the atom's list position. Returns null rather than an
        /// empty list when no ring holds the atom.
        /// </summary>
        internal List<BondCollection> FindRings(Atom atom)
        {
            List<BondCollection> retval = new List<BondCollection>();
            BondCollection knownRing = null;
            foreach (BondCollection ring in m_Rings)
            {
                if (ring.ContainsAtom(atom.Index))
                {
                    knownRing = new BondCollection();
                    knownRing.AddRange(ring);

                    // Expected to hold the two bonds of this ring that touch the atom.
                    BondCollection pair = knownRing.GetAtomBonds(atom.Index);
                    BondCollection orderedRing = new BondCollection();

                    Bond current = pair[0];
                    orderedRing.Add(current);

                    knownRing.Remove(current);
                    // Removing the second bond at the atom first stops the walk from turning back
                    // through the atom, forcing it around the far side. Example: for ring
                    // 0-1-2-3-4-5 and atom 0 with pair 0-1 and 5-0, the order is 0-1, 1-2, 2-3,
                    // 3-4, 4-5, then 5-0.
                    knownRing.Remove(pair[1]);

                    while (knownRing.Count > 0)
                    {
                        foreach (Bond r in knownRing)
                        {
                            if (r.IndexAtom1 == current.IndexAtom1 || r.IndexAtom1 == current.IndexAtom2 ||
                                   r.IndexAtom2 == current.IndexAtom1 || r.IndexAtom2 == current.IndexAtom2)
                            {
                                current = r;
                                break;
                            }
                        }
                        orderedRing.Add(current);
                        knownRing.Remove(current);

                    }
                    // The bond held back above closes the loop as the last entry.
                    orderedRing.Add(pair[1]);
                    retval.Add(orderedRing);


                }
            }

            if (retval.Count == 0)
            {
                return null;
            }

            return retval;

        }

        /// <summary>
        /// Returns copies of every stored ring containing bond, with bonds in their stored order,
        /// or null when there is none.
        /// </summary>
        internal List<BondCollection> FindRings(Bond bond)
        {
            List<BondCollection> retval = new List<BondCollection>();
            BondCollection knownRing = null;
            foreach (BondCollection ring in m_Rings)
            {
                if (ring.Contains(bond))
                {
                    knownRing = new BondCollection();
                    knownRing.AddRange(ring);
                    retval.Add(knownRing);
                }
            }

            if (retval.Count == 0)
            {
                return null;
            }

            return retval;
        }


        /// <summary>
        /// Example: a fusion atom shared by both rings of naphthalene gives 2.
        /// </summary>
        internal int RingCount(Atom atom)
        {
            int atomIndex = m_Atoms.GetIndexForAtom(atom);
            int retval = 0;
            foreach (BondCollection ring in m_Rings)
            {
                if (ring.ContainsAtom(atomIndex))
                {
                    retval++;
                }
            }
            return retval;
        }

        /// <summary>
        /// ringSize is compared with the ring's bond count, which equals its atom count for a
        /// simple ring.
        /// </summary>
        internal int RingCount(Atom atom, int ringSize)
        {

            int atomIndex = m_Atoms.GetIndexForAtom(atom);
            int retval = 0;
            foreach (BondCollection ring in m_Rings)
            {
                if (ring.Count == ringSize && ring.ContainsAtom(atomIndex))
                {
                    retval++;
                }
            }
            return retval;

        }

        /// <summary>
        /// Builds a key from the ring's distinct atoms sorted by Index, each followed by a space.
        /// Example: a ring over atoms 5, 2 and 3 gives "2 3 5 ", whatever order its bonds are in.
        /// </summary>
        private string ComputeSignature(BondCollection ring)
        {
            AtomCollection atoms = new AtomCollection();
            foreach (Bond bnd in ring)
            {
                Atom atm1 = m_Atoms[bnd.IndexAtom1];
                Atom atm2 = m_Atoms[bnd.IndexAtom2];
                if (!atoms.Contains(atm1))
                {
                    atoms.Add(atm1);
                }
                if (!atoms.Contains(atm2))
                {
                    atoms.Add(atm2);
                }
            }

            // Sorting by Index makes the key independent of the order in which bonds were listed.
            atoms.Sort(delegate(Atom atom1, Atom atom2)
            { 
                return atom1.Index - atom2.Index; 
            });

            string key = string.Empty;
            foreach (Atom atom in atoms)
            {
                key += atom.Index.ToString(CultureInfo.InvariantCulture) + " ";
            }
            return key;
        }

        /// <summary>
        /// Recursive depth-first search that marks atoms and bonds in the shared dictionary. Each
        /// bond is handled once; a bond leading to an atom already reached closes a cycle and is
        /// recorded, otherwise the search descends into the new atom.
        /// </summary>
        private void FindRingBonds(Atom atom, Dictionary<object, bool> visited, BondCollection ringBonds)
        {
            visited[atom] = true;
            AdjacencyInfoList adjInfoList = m_AtomsAdjacencyList[atom.Index];
            foreach (AdjacencyInfo adjInfo in adjInfoList)
            {
                if (visited[adjInfo.ConnectingBond] == false)
                {
                    visited[adjInfo.ConnectingBond] = true;
                    Atom adjAtom = m_Atoms[adjInfo.AtomIndex];
                    // The bond was marked just above, so the parent bond is not seen again from
                    // the child's side and is not mistaken for a closing bond.
                    if (visited[adjAtom])
                    {
                        ringBonds.Add(adjInfo.ConnectingBond);
                    }
                    else
                    {
                        FindRingBonds(adjAtom, visited, ringBonds);
                    }
                }
            }

        }


        /// <summary>
        /// Starts the search from the bond's first atom and requires every ring found to contain
        /// the bond.
        /// </summary>
        internal List<BondCollection> FindRings(Bond startBond, int minSize, int maxSize, bool all)
        {
            Atom startAtom = m_Atoms[startBond.IndexAtom1];
            return FindRings(startAtom, startBond, minSize, maxSize, all);
        }

        /// <summary>
        /// Breadth-first search from startAtom that records, per atom, the first bond path and atom
        /// path found to it. When an atom already having a path is reached again and the two paths
        /// share only the start atom, the two paths plus the bond between them form a ring. Rings
        /// are kept only if they pass the size limits, contain requiredBond when one is given, and
        /// are not already covered by a ring in the result.
        /// </summary>
        internal List<BondCollection> FindRings(Atom startAtom, Bond requiredBond, int minSize, int maxSize, bool all)
        {
            Dictionary<Atom, BondCollection> atomMap = new Dictionary<Atom, BondCollection>();
            Dictionary<Atom, AtomCollection> atomPath = new Dictionary<Atom, AtomCollection>();
            foreach (Atom atm in m_Atoms)
            {
                atomMap[atm] = new BondCollection();
                atomPath[atm] = new AtomCollection();
            }

            Queue<Atom> queue = new Queue<Atom>();
            // The queue holds pairs: the atom a node was reached from, then the node itself; null
            // marks the start, which has no predecessor. Each pass dequeues one pair.
            queue.Enqueue(null);
            queue.Enqueue(startAtom);

            // The start's atom path holds only itself and its bond path stays empty, so paths grow
            // outward from it.
            atomPath[startAtom].Add(startAtom);

            List<BondCollection> result = new List<BondCollection>();
            while (queue.Count != 0)
            {
                Atom tomBeExpaneded = queue.Dequeue();
                Atom current = queue.Dequeue();

                AdjacencyInfoList adjInfoList = m_AtomsAdjacencyList[current.Index];

                //  for each adjacent atom
                foreach (AdjacencyInfo adjInfo in adjInfoList)
                {
                    Atom adjAtm = m_Atoms[adjInfo.AtomIndex];
                    // Skips the bond back to the atom this one was reached from.
                    if (adjAtm == tomBeExpaneded)
                    {
                        // ignore route back
                        continue;
                    }
                    BondCollection bonds = atomMap[adjAtm];
                    AtomCollection path = atomPath[adjAtm];
                    // The first arrival at an atom is a shortest bond path to it. With a maxSize,
                    // paths are only extended while the current path has at most maxSize / 2
                    // bonds, since a ring is two such paths joined by one bond; for maxSize 7 that
                    // is 3 bonds.
                    if (bonds.Count == 0)
                    {
                        //  no paths
                        if (maxSize == -1 || (maxSize != -1 && atomMap[current].Count <= maxSize / 2))
                        {
                            //  store rote
                            bonds.AddRange(atomMap[current]);
                            bonds.Add(adjInfo.ConnectingBond);
                            //store route
                            path.AddRange(atomPath[current]);
                            path.Add(adjAtm);
                            //continue evalulation
                            queue.Enqueue(current);
                            queue.Enqueue(adjAtm);
                        }
                    }
                    else
                    {
                        //check to see if path leaving from another node has returned back
                        //
                        AtomCollection commonAtoms = DetermineIntersection(atomPath[current], atomPath[adjAtm]);
                        // Sharing only the start atom means the two paths meet nowhere else, so
                        // joining them gives a simple cycle. Example: paths 0-1-2-3 and 0-5-4
                        // joined by bond 3-4 give a six-bond ring.
                        if (commonAtoms.Count == 1)
                        {
                            //this means we have a cycle route
                            BondCollection bondCollection = new BondCollection();
                            bondCollection.AddRange(atomMap[adjAtm]); 
                            bondCollection.AddRange(atomMap[current]);
                            bondCollection.Add(adjInfo.ConnectingBond);

                            // Size checks count bonds, so a six-membered ring has Count 6.
                            if (minSize == -1 || (minSize != -1 && bondCollection.Count >= minSize))
                            {
                                if (maxSize == -1 || (maxSize != -1 && bondCollection.Count <= maxSize))
                                {
                                    // This continue skips both adding the ring and the early
                                    // return below.
                                    if ((requiredBond != null && !bondCollection.Contains(requiredBond)) || ContainsRing(bondCollection, result))
                                    {
                                        continue;
                                    }
                                    result.Add(bondCollection);
                                }
                            }

                            // With all set to false the search returns at the first joined pair of
                            // paths that is not skipped, even when the size limits rejected that
                            // ring and the result is empty.
                            if (!all)
                            {
                                return result;
                            }

                        }
                    }

                }

            }
            return result;

        }

        /// <summary>
        /// Reports a match when every bond of some ring in result appears in the candidate, so a
        /// candidate that includes an existing ring plus more bonds also counts as present.
        /// </summary>
        private static bool ContainsRing(BondCollection ring, List<BondCollection> result)
        {
            foreach (BondCollection comp in result)
            {
                bool comparesOk = true;
                foreach (Bond bnd in comp)
                {
                    if (!ring.Contains(bnd))
                    {
                        comparesOk = false;
                        break;
                    }
                }
                if (comparesOk)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Keeps the atoms of the first collection, in its order, that also occur in the second;
        /// the cost grows with the product of the two sizes.
        /// </summary>
        private static AtomCollection DetermineIntersection(AtomCollection AtomCollection1, AtomCollection AtomCollection2)
        {
            AtomCollection intersection = new AtomCollection();
            foreach (Atom atm in AtomCollection1)
            {
                if (AtomCollection2.Contains(atm))
                {
                    intersection.Add(atm);
                }
            }
            return intersection;
        }

        /// <summary>
        /// Uses the planar distance between the first two atoms in the list as the structure's bond
        /// length, without checking that they are bonded; fewer than two atoms gives 0.
        /// </summary>
        internal double GetBondLength()
        {
            if (m_Atoms.Count < 2)
            {
                return 0;
            }

            Atom atom1 = m_Atoms[0];
            Atom atom2 = m_Atoms[1];


            // Example: atoms at (0, 0) and (3, 4) give dx 3, dy 4 and length 5.
            double dx = atom2.Coords.X - atom1.Coords.X;
            double dy = atom2.Coords.Y - atom1.Coords.Y;
            double l = Math.Sqrt(dx * dx + dy * dy);

            return l;

        }

        /// <summary>
        /// Returns the bounding box of all atom coordinates; with no atoms the corner stays at
        /// positive infinity and width and height become negative infinity.
        /// </summary>
        internal RectangleF GetSize()
        {
            // compute molecule size (in Angstrom coordinate dimensions)
            double minX = double.PositiveInfinity, maxX = double.NegativeInfinity;
            double minY = double.PositiveInfinity, maxY = double.NegativeInfinity;
            foreach (Atom atm in m_Atoms)
            {
                minX = Math.Min(minX, atm.Coords.X);
                maxX = Math.Max(maxX, atm.Coords.X);
                minY = Math.Min(minY, atm.Coords.Y);
                maxY = Math.Max(maxY, atm.Coords.Y);
            }
            // Coordinates are narrowed from double to float for RectangleF.
            RectangleF layoutDocumentSize = new RectangleF((float)minX, (float)minY, (float)(maxX - minX), (float)(maxY - minY));
            return layoutDocumentSize;
        }

        /// <summary>
        /// The clone keeps this structure's atom indices, so the bond's indices still name the same
        /// atoms in it. If the bond lies on a ring both ends stay connected, and both collections
        /// end up holding the same bonds. A side made of one atom has no bonds and is left out.
        /// Example: breaking the C-Cl bond of chloromethane drawn without hydrogens returns only
        /// the carbon fragment.
        /// </summary>
        internal IList<MolecularStructure> BreakBond(Bond bond)
        {
            //---------------------------------------------------------------
            // Breaking a bond results in a possibly disjoint graph at that point
            // we copy, then remove the bond and then check to see if both ends
            // of the broken bond can have bonds reached by breadth first search.
            // If so, then its a disjoint graph.
            //---------------------------------------------------------------
            MolecularStructure disjointStructure = this.Clone();
            // Initialize rebuilds the clone's adjacency list after the removal, so the searches
            // below no longer cross the broken bond.
            disjointStructure.RemoveBond(bond);
            disjointStructure.Initialize();

            // The same indices are valid in the clone because the copy constructor clones atoms in
            // list order.
            Atom startAtom = disjointStructure.Atoms[bond.IndexAtom1];
            Atom endAtom = disjointStructure.Atoms[bond.IndexAtom2];
            //---------------------------------------------------------------
            //get the fragments at each end of the bond broken
            //---------------------------------------------------------------
            BondCollection startStructure = new BondCollection();
            BondCollection endStructure = new BondCollection();

            foreach (Bond bnd in disjointStructure.DepthFirst(startAtom))
            {
                startStructure.Add(bnd);
            }

            foreach (Bond bnd in disjointStructure.DepthFirst(endAtom))
            {
                endStructure.Add(bnd);
            }

            //---------------------------------------------------------------
            //  Because DepthFirst doesn't return shared atom bonds (eg. terminal bonds)
            //  we need to add those too. The atoms which are missing these bonds can
            //  only occur for bonds that end on the bond which was broken.
            //---------------------------------------------------------------
            AtomCollection startStructLeaves = new AtomCollection();
            // Collects every atom touched by the searched bonds, not only terminal ones, so every
            // bond on those atoms can be merged in next.
            foreach (Bond bnd in startStructure)
            {
                Atom atm1 = disjointStructure.Atoms[bnd.IndexAtom1];
                Atom atm2 = disjointStructure.Atoms[bnd.IndexAtom2];
                if (!startStructLeaves.Contains(atm1))
                {
                    startStructLeaves.Add(atm1);
                }
                if (!startStructLeaves.Contains(atm2))
                {
                    startStructLeaves.Add(atm2);
                }
            }

            //---------------------------------------------------------------
            // Merge terminal bonds into the split structure
            //---------------------------------------------------------------
            foreach (Atom atm in startStructLeaves)
            {
                // Adding every bond of every reached atom brings back the cycle-closing bonds that
                // DepthFirst does not yield.
                BondCollection missingBonds = disjointStructure.GetBondsForAtom(atm);
                foreach (Bond missingBond in missingBonds)
                {
                    if (!startStructure.Contains(missingBond))
                    {
                        startStructure.Add(missingBond);
                    }
                }
            }


            //---------------------------

            AtomCollection endStructLeaves = new AtomCollection();
            foreach (Bond bnd in endStructure)
            {
                Atom atm1 = disjointStructure.Atoms[bnd.IndexAtom1];
                Atom atm2 = disjointStructure.Atoms[bnd.IndexAtom2];
                if (!endStructLeaves.Contains(atm1))
                {
                    endStructLeaves.Add(atm1);
                }
                if (!endStructLeaves.Contains(atm2))
                {
                    endStructLeaves.Add(atm2);
                }
            }

            foreach (Atom atm in endStructLeaves)
            {
                BondCollection missingBonds = disjointStructure.GetBondsForAtom(atm);
                foreach (Bond missingBond in missingBonds)
                {
                    if (!endStructure.Contains(missingBond))
                    {
                        endStructure.Add(missingBond);
                    }
                }
            }
            //---------------------------
            // Now that both halves have the same collection of bonds
            // we create the molecular structures from the collection of bonds
            //---------------------------
            List<MolecularStructure> retval = new List<MolecularStructure>();
            // The substructure constructor renumbers the fragment's atoms from zero and
            // initializes it.
            if (startStructure.Count > 0)
            {
                retval.Add(new MolecularStructure(disjointStructure, startStructure));
            }

            if (endStructure.Count > 0)
            {
                retval.Add(new MolecularStructure(disjointStructure, endStructure));
            }

            return retval;
        }


        /// <summary>
        /// Looks the bond up by its two atom indices, so a Bond object from another structure with
        /// matching indices works; the adjacency list is not rebuilt here.
        /// </summary>
        internal void RemoveBond(Bond bond)
        {
            Bond bndTmp = m_Bonds.GetConnectingBond(bond.IndexAtom1, bond.IndexAtom2);
            m_Bonds.Remove(bndTmp);
        }
        /// <summary>
        /// Removes the atom whose Index matches, but leaves bonds and the other atoms' Index values
        /// unchanged, so list positions and indices differ afterwards until RenumberAtoms runs.
        /// </summary>
        internal void RemoveAtom(int atomIndex)
        {
            int idx = m_Atoms.FindIndex(delegate(Atom testAtom) { return testAtom.Index == atomIndex; });
            m_Atoms.RemoveAt(idx);
        }
        /// <summary>
        /// Overwrites the atom's Index with its new list position, keeping the
        /// index-equals-position rule.
        /// </summary>
        internal void AddAtom(Atom atom)
        {
            atom.Index = m_Atoms.Count;
            m_Atoms.Add(atom);
        }
        /// <summary>
        /// Only appends the bond; adjacency, rings and components stay as they were until
        /// Initialize runs.
        /// </summary>
        internal void AddBond(Bond bond)
        {
            m_Bonds.Add(bond);
        }
        /// <summary>
        /// Rotates every atom about p by angle, in radians since Math.Cos and Math.Sin take
        /// radians. Example: a point at (1, 0) rotated about the origin by pi/2 ends at (0, 1).
        /// </summary>
        internal void Rotate(AtomLocation p, double angle)
        {
            foreach (Atom atm in m_Atoms)
            {
                double x = atm.Coords.X - p.X;
                double y = atm.Coords.Y - p.Y;

                double c = Math.Cos(angle);
                double s = Math.Sin(angle);

                // Standard 2-D rotation of the offset from p, which is added back to p below.
                double xr = x * c - y * s;
                double yr = x * s + y * c;

                atm.Coords.X = p.X + xr;
                atm.Coords.Y = p.Y + yr;

            }
        }
        /// <summary>
        /// offset[0] shifts x and offset[1] shifts y, so the array needs at least two elements.
        /// </summary>
        internal void Shift(double[] offset)
        {
            foreach (Atom atm in m_Atoms)
            {
                atm.Coords.X = atm.Coords.X + offset[0];
                atm.Coords.Y = atm.Coords.Y + offset[1];
            }
        }
        /// <summary>
        /// Appends clones of every atom and bond of layoutStructure, then joins the two parts with
        /// a new bond of bondType from targetConnectAtom to the clone of connectAtom. Example: with
        /// 5 atoms here and layout atoms 0 to 2, the clones get 5 to 7, a layout bond 0-2 becomes
        /// 5-7, and connectAtom 1 maps to 6. Adjacency and rings are not rebuilt.
        /// </summary>
        internal void ConnectStructure(Atom targetConnectAtom, MolecularStructure layoutStructure, Atom connectAtom, BondType bondType)
        {
            Dictionary<int, int> atomIdxMap = new Dictionary<int, int>(layoutStructure.Atoms.Count);
            foreach (Atom layoutAtom in layoutStructure.Atoms)
            {
                Atom layoutClone = layoutAtom.Clone();
                AddAtom(layoutClone);
                // The map is filled after AddAtom has given the clone its new index, and
                // Dictionary.Add throws if two layout atoms share an Index.
                atomIdxMap.Add(layoutAtom.Index, layoutClone.Index);
            }
            foreach (Bond layoutBond in layoutStructure.Bonds)
            {
                Bond layoutbondClone = layoutBond.Clone();
                layoutbondClone.IndexAtom1 = atomIdxMap[layoutbondClone.IndexAtom1];
                layoutbondClone.IndexAtom2 = atomIdxMap[layoutbondClone.IndexAtom2];
                AddBond(layoutbondClone);
            }

            // m_Atoms at the mapped position is the clone itself, whose Index equals that
            // position.
            Bond structureConnectingBond = new Bond(targetConnectAtom.Index, m_Atoms[atomIdxMap[connectAtom.Index]].Index);
            structureConnectingBond.Type = bondType;
            AddBond(structureConnectingBond);
        }
        //----------------------------------------------





        //--------------------------------------------------
        //  To export a formula as a Molfile we need to 
        //  launch a save-as dialog and then write the
        //  structure to where the user wants it.
        //--------------------------------------------------
        public bool ExportToFile(string initialDirectory, string proposedName, IWin32Window owner)
        {
            SaveFileDialog saveAsDialog = new SaveFileDialog();
            saveAsDialog.AddExtension = true;
            saveAsDialog.RestoreDirectory = true;

            // Major version 6 or higher is Windows Vista or later.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                PreventAutoUpgrade(saveAsDialog);
            }

            //  Default to the last folder used for this, otherwise go with the usual defaults
            if (string.IsNullOrEmpty(Properties.Settings.Default.PreviousExportLocation))
            {
                saveAsDialog.InitialDirectory = initialDirectory;
            }
            else
            {
                saveAsDialog.InitialDirectory = Properties.Settings.Default.PreviousExportLocation;
            }


            // Builds a filter of the form "description (.mol)|*.mol" from the resource text.
            string molFilter = Properties.Resources.MolFilesFilterString;
            molFilter += " (.mol)";
            molFilter += "|*.mol";

            saveAsDialog.Filter = molFilter;
            saveAsDialog.OverwritePrompt = true;
            saveAsDialog.DefaultExt = ".mol";

            // The test looks for ".mol" anywhere in the name, so a name like "a.mol.bak" is used
            // as given.
            if (proposedName.Contains(".mol"))
            {
                saveAsDialog.FileName = proposedName;
            }
            else
            {
                string testName = proposedName + ".mol";
                saveAsDialog.FileName = testName;
            }

            // On cancel nothing is written and the stored export folder is left unchanged.
            DialogResult result = saveAsDialog.ShowDialog(owner);
            if (result != DialogResult.OK)
            {
                return false;
            }

            //  Store this so we can default to this location next time
            //  But only if it's not the same as the current setting.
            string test = Path.GetDirectoryName(saveAsDialog.FileName);
            if (test != Properties.Settings.Default.PreviousExportLocation)
            {
                Properties.Settings.Default.PreviousExportLocation = test;
                Properties.Settings.Default.Save();
            }

            // The file is written only after the folder setting is saved.
            MolFileWriter.WriteToFile(saveAsDialog.FileName, this);
            return true;
        }
        private void PreventAutoUpgrade(SaveFileDialog dlg)
        {
            //  Vista apps must set AutoUpgradeEnabled to false to work
            dlg.AutoUpgradeEnabled = false;
        }






        //-----------------------------------------------
        // cloning
        //-----------------------------------------------
        internal MolecularStructure(MolecularStructure template, BondCollection substructure)
        {
            // Builds a structure from a subset of template's bonds: atoms are cloned in the order
            // first met, bonds are cloned with template indices, then RenumberAtoms maps them to
            // new positions. Example: bonds 4-7 and 7-9 give atoms 4, 7, 9 at positions 0, 1, 2
            // and bonds 0-1 and 1-2. Name, comments and other metadata keep their default values.
            List<int> atomIndexes = new List<int>();
            foreach (Bond bnd in substructure)
            {
                int atomIndex1 = bnd.IndexAtom1;
                int atomIndex2 = bnd.IndexAtom2;
                if (!atomIndexes.Contains(atomIndex1))
                {
                    Atoms.Add(template.Atoms[atomIndex1].Clone());
                    atomIndexes.Add(atomIndex1);
                }
                if (!atomIndexes.Contains(atomIndex2))
                {
                    Atoms.Add(template.Atoms[atomIndex2].Clone());
                    atomIndexes.Add(atomIndex2);
                }
                // The cloned bond still uses template indices at this point; RenumberAtoms
                // translates them.
                Bonds.Add(bnd.Clone());
            }
            // Renumbering has to come before Initialize, since the adjacency list indexes atoms by
            // position.
            RenumberAtoms();
            InitValenceTable();
            Initialize();
        }

        /// <summary>
        /// Maps each atom's old Index to its list position, then rewrites bond ends through the
        /// map. Dictionary.Add throws if two atoms share an old Index, and the lookups throw
        /// KeyNotFoundException for a bond end that no atom has.
        /// </summary>
        internal void RenumberAtoms()
        {
            Dictionary<int, int> oldToNewMap = new Dictionary<int, int>();
            for (int newIdx = 0; newIdx < m_Atoms.Count; newIdx++)
            {
                Atom atm = m_Atoms[newIdx];
                oldToNewMap.Add(atm.Index, newIdx);
                atm.Index = newIdx;
            }

            //---------------------------------------------------------------
            // update referenced atoms indexes in bonds
            //---------------------------------------------------------------
            foreach (Bond bnd in m_Bonds)
            {
                // Both ends are translated with the same map, so a bond keeps joining the same two
                // atoms.
                bnd.IndexAtom1 = oldToNewMap[bnd.IndexAtom1];
                bnd.IndexAtom2 = oldToNewMap[bnd.IndexAtom2];
            }
        }
        /// <summary>
        /// Copies atoms and bonds in order, keeping their indices, and rebuilds graph data; Name,
        /// Comment, ExtendedProperties and the other metadata get default values, and IsValid
        /// starts true.
        /// </summary>
        internal MolecularStructure(MolecularStructure orig)
        {
            foreach (Atom atm in orig.Atoms)
            {
                m_Atoms.Add(atm.Clone());
            }

            foreach (Bond bnd in orig.Bonds)
            {
                m_Bonds.Add(bnd.Clone());
            }
            
            // The valence table is filled here because only the field initializers, not another
            // constructor, run before this body.
            InitValenceTable();
            Initialize();
        }
        /// <summary>
        /// Virtual so a derived class can return a copy of its own type.
        /// </summary>
        internal virtual MolecularStructure Clone()
        {
            MolecularStructure clonedStructure = new MolecularStructure(this);
            return clonedStructure;
        }
        /// <summary>
        /// Order matters: the adjacency list must be built first because both the ring search and
        /// AnalyzeMoleculeGraph read it.
        /// </summary>
        internal virtual void Initialize()
        {
            BuildAdjacencyList();

            // No minimum size and at most seven bonds per ring.
            m_Rings = FindRings(-1, 7);

            AnalyzeMoleculeGraph();
        }
        /// <summary>
        /// Leaves the graph data empty; after adding atoms and bonds a caller has to run Initialize
        /// before using the graph methods.
        /// </summary>
        internal MolecularStructure()
        {

            InitValenceTable();
        }


        /// <summary>
        /// Called exactly once by each constructor; a second call on the same instance would throw
        /// ArgumentException from Dictionary.Add for the duplicate keys.
        /// </summary>
        private void InitValenceTable()
        {
            m_ValenceTable.Add("Br", 1);
            m_ValenceTable.Add("Cl", 1);
            m_ValenceTable.Add("B", 3);
            m_ValenceTable.Add("C", 4);
            m_ValenceTable.Add("N", 3);
            m_ValenceTable.Add("O", 2);
            m_ValenceTable.Add("P", 3);
            m_ValenceTable.Add("S", 2);
            m_ValenceTable.Add("F", 1);
            m_ValenceTable.Add("I", 1);

        }

        //-----------------------------------------------
        // End of cloning area
        //-----------------------------------------------

        // For each bond the per atom adjacency list holds information about the adjacent atom,
        // the connecting bond between these atoms and the bond index into the bond collection m_Bonds.

        protected void BuildAdjacencyList()
        {
            // Clearing first lets Initialize be called repeatedly without appending duplicate
            // entries.
            m_AtomsAdjacencyList.Clear();
            int atmIdx = 0;
            foreach (Atom atm in m_Atoms)
            {
                BondCollection bondsForAtom = GetBondsForAtom(atmIdx);
                AdjacencyInfoList adjInfoList = new AdjacencyInfoList();
                foreach (Bond bnd in bondsForAtom)
                {
                    int bndIndex = m_Bonds.GetIndexForBond(bnd);
                    // Each bond adds the end that is not the current atom, so bond 2-5 gives atom
                    // 2 the entry (5, bond) and atom 5 the entry (2, bond); a bond with both ends
                    // on the same atom adds nothing.
                    int otherAtomIdx = bnd.IndexAtom1;
                    if (otherAtomIdx != atmIdx)
                    {
                        AdjacencyInfo info = new AdjacencyInfo(otherAtomIdx, bndIndex, bnd);
                        adjInfoList.Add(info);
                    }
                    otherAtomIdx = bnd.IndexAtom2;
                    if (otherAtomIdx != atmIdx)
                    {
                        AdjacencyInfo info = new AdjacencyInfo(otherAtomIdx, bndIndex, bnd);
                        adjInfoList.Add(info);
                    }
                }
                m_AtomsAdjacencyList.Add(adjInfoList);
                ++atmIdx;
            }
        }

        /// <summary>
        /// One neighbour of an atom: the neighbour's index, the index of the connecting bond in
        /// m_Bonds at build time, and the bond object.
        /// </summary>
        internal class AdjacencyInfo
        {
            public AdjacencyInfo(int atomIndex, int bondIndex, Bond bond)
            {
                m_AtomIndex = atomIndex;
                // BondIndex is a position in m_Bonds recorded at build time and does not follow
                // later removals.
                m_BondIndex = bondIndex;
                m_Bond = bond;
            }
            private int m_AtomIndex;
            public int AtomIndex
            {
                get
                {
                    return m_AtomIndex;
                }
            }
            private Bond m_Bond;
            public Bond ConnectingBond
            {
                get
                {
                    return m_Bond;
                }
            }
            private int m_BondIndex;
            public int BondIndex
            {
                get
                {
                    return m_BondIndex;
                }
                set
                {
                    m_BondIndex = value;
                }
            }


        }
        /// <summary>
        /// Named list type for one atom's adjacency entries, one list per atom in
        /// m_AtomsAdjacencyList.
        /// </summary>
        internal class AdjacencyInfoList : List<AdjacencyInfo>
        {
        }
	}
}
