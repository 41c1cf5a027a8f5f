/*
 * Models the parts of a molecular structure in memory. Atoms carry coordinates, charge, isotope
 * and stereo fields; bonds name their two atoms by integer index; list types hold each, and
 * highlight sets map atoms or bonds to a display colour. Atoms and bonds also serve the IAtom and
 * IBond interfaces, whose bond, atom and hydrogen queries cast the passed structure to
 * MolecularStructure and ask it for the answer. Equality of atoms and bonds is reference identity,
 * so index searches and highlight membership find only the same instance, never an equal copy.
 * AtomTreeNode builds a rooted tree of atom copies and hands each connected subtree rooted at each
 * node to a listener.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    public class AtomCollection : List<Atom>
    {
        public AtomCollection()
            : base()
        { }

        public AtomCollection(IEnumerable<Atom> source)
            : base(source)
        { }

        /// <summary>
        /// Returns the position of this exact instance, or -1 when absent. Atom.Equals compares
        /// references, so a clone of a listed atom is not found.
        /// </summary>
        public int GetIndexForAtom(Atom atom)
        {
            return FindIndex(testAtom =>
            {
                if (testAtom.Equals(atom))
                    return true;
                else
                    return false;
            });
        }

        /// <summary>
        /// Plain mean of X and Y over all atoms, with Z left at 0; atoms at (0,0) and (2,4) give
        /// (1,2). An empty list divides 0.0 by 0, so both coordinates come back NaN. Each call
        /// builds a new AtomLocation, so editing the result never moves any atom.
        /// </summary>
        public AtomLocation Center
        {
            get
            {
                AtomLocation center = new AtomLocation();
                double x = 0.0;
                double y = 0.0;

                foreach (Atom atom in this)
                {
                    x += atom.Coords.X;
                    y += atom.Coords.Y;
                }

                x /= Count;
                y /= Count;

                center.X = x;
                center.Y = y;

                return center;
            }
        }
    }

    [DebuggerDisplay("{m_Symbol}, Index={m_Index}")]
    public class Atom : IEquatable<Atom>, IAtom
    {
        #region Private Fields

        private int m_Index;
        private AtomLocation m_Coords = new AtomLocation();
        private string m_Symbol;
        private int m_MassDifference;
        private int m_Charge;
        private StereoParityType m_StereoParity;
        private int m_HydrogenCount;
        private StereoCareBoxOption m_StereoCareBox;
        private int m_Valence;
        private HODesignatorOption mHODesignator;
        private int m_AtomMappingNumber;
        private InversionOption m_InversionFlag;
        private ExactChangeOption m_ExactChangeFlag;
        private Radical m_Radical;

        /// <summary>
        /// Keyed by attribute name. The copy constructor gives each copy its own dictionary, but
        /// the AtomAttribute objects in it are shared with the original.
        /// </summary>
        private Dictionary<string, AtomAttribute> m_Attributes = new Dictionary<string, AtomAttribute>();

        /// <summary>
        /// Kept in step with m_MassDifference by the MassDifference and IsotopeMass setters, but
        /// only when the symbol is found in PeriodicTable.
        /// </summary>
        private int m_IsotopeMass = 0;
        private string m_Alias = null;

        #endregion Private Fields

        public Atom() { }

        /// <summary>
        /// Coordinates are copied as values into this atom's own AtomLocation, so moving the copy
        /// does not move the original.
        /// </summary>
        public Atom(Atom orig)
        {
            m_Index = orig.m_Index;
            m_Coords.X = orig.m_Coords.X;
            m_Coords.Y = orig.m_Coords.Y;
            m_Coords.Z = orig.m_Coords.Z;
            m_Symbol = orig.m_Symbol;
            m_MassDifference = orig.m_MassDifference;
            m_Charge = orig.m_Charge;
            m_StereoParity = orig.m_StereoParity;
            m_HydrogenCount = orig.m_HydrogenCount;
            m_StereoCareBox = orig.m_StereoCareBox;
            m_Valence = orig.m_Valence;
            mHODesignator = orig.mHODesignator;
            m_AtomMappingNumber = orig.m_AtomMappingNumber;
            m_InversionFlag = orig.m_InversionFlag;
            m_ExactChangeFlag = orig.m_ExactChangeFlag;
            m_Radical = orig.m_Radical;
            m_IsotopeMass = orig.IsotopeMass;
            m_Attributes = new Dictionary<string, AtomAttribute>(orig.m_Attributes);
        }

        // IAtom interface implementation
        sbyte IAtom.Charge
        {
            // m_Charge already holds the signed charge, decoded by the Charge setter or stored raw
            // by ChargeValue, so this cast keeps the sign.
            get { return (sbyte)(m_Charge); }
        }

        ushort IAtom.NucleonNumber
        {
            get
            {
                // A zero mass difference is reported as nucleon number 0 rather than the stored
                // isotope mass. Only atoms with a nonzero difference report an explicit mass
                // number.
                if (m_MassDifference == 0)
                    return 0;

                return (ushort)(m_IsotopeMass);
            }
        }

        byte IAtom.RadicalCode
        {
            get { return (byte)(m_Radical); }
        }

        float IAtom.XCoordinadate
        {
            get { return (float)this.Coords.X; }
        }

        float IAtom.YCoordinadate
        {
            get { return (float)this.Coords.Y; }
        }

        IList<IBond> IAtom.GetBonds(IMolecularStructure structure)
        {
            // The cast throws InvalidCastException for any IMolecularStructure that is not a
            // MolecularStructure.
            MolecularStructure ms = (MolecularStructure)structure;

            BondCollection bonds = ms.GetBondsForAtom(this);
            int n = bonds.Count;
            // Copies the bonds into a fresh array, so the caller's list does not share storage
            // with the BondCollection.
            IBond[] bs = new IBond[n];
            for (int i = 0; i < n; i++)
                bs[i] = (IBond)(bonds[i]);

            return bs;
        }

        int IAtom.GetImplicitHCount(IMolecularStructure structure)
        {
            MolecularStructure ms = (MolecularStructure)structure;
            return ms.GetImplicitHForAtom(this);
        }

        /// <summary>
        /// AtomTreeNode does not override this, so cloning a tree node yields a plain Atom with no
        /// parent or children.
        /// </summary>
        public virtual Atom Clone()
        {
            return new Atom(this);
        }

        public override string ToString()
        {
            // Invariant culture keeps the number format fixed whatever the current culture is.
            return string.Format(CultureInfo.InvariantCulture,
                "<Atom>index={0} symbol={1}</Atom>", m_Index, m_Symbol);
        }

        #region Property Accessors

        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        public AtomLocation Coords
        {
            get { return m_Coords; }
            set { m_Coords = value; }
        }

        public string Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }

        public int MassDifference
        {
            get { return m_MassDifference; }
            set
            {
                // Any value outside -3..4 is silently stored as 0 rather than rejected.
                if (value < -3 || value > 4)
                    value = 0;

                m_MassDifference = value;

                // The isotope mass is derived only for a known symbol, so Symbol must be set
                // first. For example, a base nucleon number of 12 with a difference of +1 gives
                // 13; with an unknown symbol, m_IsotopeMass keeps its old value.
                if (PeriodicTable.Contains(m_Symbol) == true)
                {
                    int nn = PeriodicTable.GetNucleonNumber(m_Symbol, 0);
                    m_IsotopeMass = nn + m_MassDifference;
                }
            }
        }

        public int IsotopeMass
        {
            get { return m_IsotopeMass; }
            set
            {
                // Unlike MassDifference there is no range check here, so a base of 12 and a mass
                // of 20 leaves a difference of 8.
                m_IsotopeMass = value;

                if (PeriodicTable.Contains(m_Symbol) == true)
                {
                    int nn = PeriodicTable.GetNucleonNumber(m_Symbol, 0);
                    m_MassDifference = m_IsotopeMass - nn;
                }
            }
        }

        //This is the ACD-style charge, with 3 meaning +1 and 5 meaning -1
        public int Charge
        {
            get { return m_Charge; }
            set
            {
                // Decodes codes 1..7 into charges +3..-3: 1→+3, 3→+1, 4→0, 5→-1, 7→-3. Zero and
                // any other code give 0. The getter returns the decoded charge, so writing it back
                // through this setter decodes it again; a stored +1 becomes +3. Use ChargeValue to
                // store a signed charge as it is.
                switch (value)
                {
                    case 1:
                        m_Charge = 3;
                        break;
                    case 2:
                        m_Charge = 2;
                        break;
                    case 3:
                        m_Charge = 1;
                        break;
                    case 4:
                        m_Charge = 0;
                        break;
                    case 5:
                        m_Charge = -1;
                        break;
                    case 6:
                        m_Charge = -2;
                        break;
                    case 7:
                        m_Charge = -3;
                        break;
                    default:
                        m_Charge = 0;
                        break;
                }
            }
        }

        public int ChargeValue
        {
            // Write-only. It stores the signed charge directly, with no decoding.
            set { m_Charge = value; }
        }

        public StereoParityType StereoParity
        {
            get { return m_StereoParity; }
            set { m_StereoParity = value; }
        }

        public int HydrogenCount
        {
            get { return m_HydrogenCount; }
            set { m_HydrogenCount = value; }
        }

        public StereoCareBoxOption StereoCareBox
        {
            get { return m_StereoCareBox; }
            set { m_StereoCareBox = value; }
        }

        public int Valence
        {
            get { return m_Valence; }
            set { m_Valence = value; }
        }

        public HODesignatorOption HODesignator
        {
            get { return mHODesignator; }
            set { mHODesignator = value; }
        }

        public int AtomMappingNumber
        {
            get { return m_AtomMappingNumber; }
            set { m_AtomMappingNumber = value; }
        }

        public InversionOption InversionFlag
        {
            get { return m_InversionFlag; }
            set { m_InversionFlag = value; }
        }

        public ExactChangeOption ExactChangeFlag
        {
            get { return m_ExactChangeFlag; }
            set { m_ExactChangeFlag = value; }
        }

        public Radical Radical
        {
            get { return m_Radical; }
            set { m_Radical = value; }
        }

        public string Alias
        {
            get { return m_Alias; }
            set { m_Alias = value; }
        }
        public Dictionary<string, AtomAttribute> Attributes
        {
            // Returns the live dictionary, so callers add and remove attributes on it in place
            // even though the property has no setter.
            get { return m_Attributes; }
        }
        #endregion Property Accessors

        #region IEquatable<Atom> Members

        /// <summary>
        /// Reference identity: two atoms with identical fields are not equal. GetHashCode is not
        /// overridden, which keeps hashing consistent with this.
        /// </summary>
        public bool Equals(Atom other)
        {
            if (other == null)
                return false;

            return (this == other);
        }

        #endregion IEquatable<Atom> Members
    }

    /// <summary>
    /// Holds a value of one of four kinds. Each constructor sets only its own field, and the rest
    /// keep "", 0, 0.0 and null. Nothing records which kind was stored, so a reader must already
    /// know.
    /// </summary>
    public class AtomAttribute
    {
        private string m_StringValue = string.Empty;
        private int m_IntValue = 0;
        private double m_DoubleValue;
        private object m_ObjectValue = null;

        /// <summary>
        /// ObjectValue is copied by reference, so the copy and the original share that object.
        /// </summary>
        public AtomAttribute(AtomAttribute orig)
        {
            m_StringValue = orig.m_StringValue;
            m_IntValue = orig.m_IntValue;
            m_DoubleValue = orig.m_DoubleValue;
            m_ObjectValue = orig.m_ObjectValue;
        }

        public AtomAttribute(string stringValue)
        {
            m_StringValue = stringValue;
        }

        public AtomAttribute(int intValue)
        {
            m_IntValue = intValue;
        }

        public AtomAttribute(double doubleValue)
        {
            m_DoubleValue = doubleValue;
        }

        public AtomAttribute(object objectValue)
        {
            m_ObjectValue = objectValue;
        }

        public string StringValue
        {
            get { return m_StringValue; }
            set { m_StringValue = value; }
        }

        public int IntValue
        {
            get { return m_IntValue; }
            set { m_IntValue = value; }
        }

        public double DoubleValue
        {
            get { return m_DoubleValue; }
            set { m_DoubleValue = value; }
        }

        public object ObjectValue
        {
            get { return m_ObjectValue; }
            set { m_ObjectValue = value; }
        }

        public AtomAttribute Clone()
        {
            return new AtomAttribute(this);
        }
    }

    public class AtomHighlightSets : List<AtomHighlightSet>
    {
        /// <summary>
        /// When an atom belongs to several sets, the first set in list order wins. Membership uses
        /// Atom.Equals, so the exact instance must be in the set. Returns the background colour
        /// when there are no sets or no set holds the atom.
        /// </summary>
        public Color GetAtomColor(Atom atom, Color backgroundColor)
        {
            if (Count == 0)
                return backgroundColor;

            int index = FindIndex(testHighlightSet =>
            {
                if (testHighlightSet.AtomCollection.Contains(atom) == true)
                    return true;
                else
                    return false;
            });

            if (index >= 0)
                return this[index].Color;
            else
                return backgroundColor;
        }
    }

    public class AtomHighlightSet
    {
        /// <summary>
        /// Keeps the caller's collection itself, not a copy, so later edits to that collection
        /// change which atoms are highlighted.
        /// </summary>
        private AtomCollection m_Atoms = null;
        private Color m_Color;

        public AtomCollection AtomCollection
        {
            get { return m_Atoms; }
        }

        public Color Color
        {
            get { return m_Color; }
        }

        public AtomHighlightSet(AtomCollection atoms, Color color)
        {
            m_Atoms = atoms;
            m_Color = color;
        }
    }

    [DebuggerDisplay("{X}, {Y}, {Z}")]
    public class AtomLocation
    {
        #region Properties

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        #endregion Properties
    }

    public class AtomTreeNodeCollection : List<AtomTreeNode>
    {
    }

    public class AtomTreeNodeSet : Set<AtomTreeNode>
    {
    }

    /// <summary>
    /// Each node is a copy made by Atom's copy constructor, so it is a different instance from its
    /// source atom and not Equal to it. The root's parent stays null.
    /// </summary>
    public class AtomTreeNode : Atom
    {
        private AtomTreeNode m_Parent;
        /// <summary>
        /// Used by EnumSubTrees and NextTree to walk from a leaf back toward the node that started
        /// the enumeration.
        /// </summary>
        private AtomTreeNode Parent
        {
            get { return m_Parent; }
        }

        private AtomTreeNodeCollection m_Children = new AtomTreeNodeCollection();

        public AtomTreeNode(Atom atom)
            : base(atom)
        { }

        /// <summary>
        /// Wraps a copy of the atom and returns the new node so the caller can keep growing the
        /// tree from it.
        /// </summary>
        public AtomTreeNode AddChild(Atom atom)
        {
            AtomTreeNode tn = new AtomTreeNode(atom);

            m_Children.Add(tn);
            tn.m_Parent = this;

            return tn;
        }

        /// <summary>
        /// Attaches an existing node and overwrites its parent. It does not remove the node from a
        /// previous parent's child list.
        /// </summary>
        public AtomTreeNode AddChild(AtomTreeNode atomNode)
        {
            m_Children.Add(atomNode);
            atomNode.m_Parent = this;

            return atomNode;
        }

        /// <summary>
        /// Runs post-order, so every descendant reports its own subtrees before this node does. The
        /// listener is then called once for each connected subtree that contains this node as its
        /// top. It receives this node and the set of lowest nodes reached on each root-to-leaf
        /// path. The same set instance is changed after each call, so a listener that keeps it must
        /// copy it. A null listener still walks every combination.
        /// </summary>
        public void EnumSubTrees(SubTreeListenerDelegate listener)
        {
            //Call each child and have it enumerate its own SubTrees
            foreach (AtomTreeNode child in m_Children)
            {
                child.EnumSubTrees(listener);
            }

            //Make a collection of the leaf nodes ("ends of branches") in this subtree
            AtomTreeNodeCollection leaves = new AtomTreeNodeCollection();
            // Leaves come in depth-first, child order; a node with no children is its own single
            // leaf.
            GetLeaves(leaves);

            //Now get the path back to the root node for each leaf node
            List<AtomTreeNodeCollection> leafPaths = new List<AtomTreeNodeCollection>();
            for (int i = 0; i < leaves.Count; i++)
            {
                AtomTreeNode tn = leaves[i];
                AtomTreeNodeCollection path = new AtomTreeNodeCollection();

                path.Add(tn);
                // Walking up always reaches this node, because GetLeaves returns only descendants.
                // Each path starts with this node at index 0 and ends at its leaf, and index i is
                // depth i, so a node shared by two paths sits at the same index in both.
                while (!this.Equals(tn))
                {
                    tn = tn.Parent;
                    path.Insert(0, tn);
                }

                leafPaths.Add(path);
            }

            //Enumerate the subtrees
            AtomTreeNodeSet leaf_nodes = new AtomTreeNodeSet();
            leaf_nodes.Add(this);
            // leafPointers[i] is how far down path i the current subtree reaches. All start at 0,
            // matching the starting set {this}, which is the subtree of this node alone.
            int[] leafPointers = new int[leafPaths.Count];
            int next_index = 0;

            // A do-while reports the starting subtree before advancing, so a childless node is
            // reported exactly once. For A with leaf children B and C, the pointers pass through
            // [0,0], [1,0], [0,1] and [1,1], giving A, A-B, A-C and A-B-C. NextTree then returns
            // 2, which equals the path count, and the loop ends.
            do
            {
                if (listener != null)
                {
                    listener(this, leaf_nodes);
                }

                // NextTree returns leafPaths.Count only after every combination has been produced.
                next_index = NextTree(leaf_nodes, 0, leafPointers, leafPaths);
            } while (next_index != leafPaths.Count);
        }

        //pathPointer is the index of the path in the list being currently iterated from node to root, starting with zero
        private int NextTree(AtomTreeNodeSet leaves, int pathPointer, int[] leafPointers, List<AtomTreeNodeCollection> leafPaths)
        {
            AtomTreeNodeCollection thisPath = leafPaths[pathPointer];
            // This path can still reach one node deeper, so its lowest node is swapped for that
            // node's child on the path.
            if (leafPointers[pathPointer] < thisPath.Count - 1)
            {
                AtomTreeNode atomTreeNode_Remove = thisPath[leafPointers[pathPointer]];
                leaves.Remove(atomTreeNode_Remove);
                leafPointers[pathPointer]++;
                AtomTreeNode atomTreeNode_Add = thisPath[leafPointers[pathPointer]];
                // Later paths that share the new node are set to the same depth, so their shared
                // prefix grows together and stays consistent.
                for (int i = pathPointer + 1; i < leafPointers.GetLength(0); i++)
                {
                    if (leafPaths[i].Contains(atomTreeNode_Add) == true)
                        leafPointers[i] = leafPointers[pathPointer];
                }

                leaves.Add(atomTreeNode_Add);
                return pathPointer;
            }
            else
            {
                // This path is already at its leaf. It is cut back to where it branches from the
                // next path, and the carry moves on to that next path.
                if (pathPointer < (leafPaths.Count - 1))
                {
                    AtomTreeNode atomTreeNode = thisPath[leafPointers[pathPointer]];
                    leaves.Remove(atomTreeNode);

                    AtomTreeNodeCollection nextPath = leafPaths[pathPointer + 1];

                    // Always stops, because nextPath contains this node at index 0.
                    for (; !nextPath.Contains(atomTreeNode); atomTreeNode = atomTreeNode.Parent)
                    { }

                    leafPointers[pathPointer] = thisPath.IndexOf(atomTreeNode);
                    // Earlier paths that run through the branch node are cut back to the same
                    // depth, so all paths agree on the shared part.
                    for (int i = 0; i < pathPointer; i++)
                    {
                        if (leafPaths[i].Contains(atomTreeNode) == true)
                            leafPointers[i] = leafPointers[pathPointer];
                    }

                    return NextTree(leaves, pathPointer + 1, leafPointers, leafPaths);
                }
                else
                {
                    // The last path is also at its leaf, so all combinations are done; returning
                    // the count ends the loop in EnumSubTrees.
                    return pathPointer + 1;
                }
            }
        }

        /// <summary>
        /// Appends leaves depth-first in child order. This order fixes the order of leafPaths and
        /// therefore which path acts as the lowest odometer digit.
        /// </summary>
        private void GetLeaves(AtomTreeNodeCollection leaves)
        {
            if (m_Children.Count == 0)
            {
                leaves.Add(this);
                return;
            }

            foreach (AtomTreeNode an in m_Children)
            {
                an.GetLeaves(leaves);
            }
        }
    }

    public class BondCollection : List<Bond>
    {
        internal Bond GetConnectingBond(int atomIndex1, int atomIndex2)
        {
            // Matches either orientation and returns the first match, or null when no bond joins
            // the two indices.
            return Find(testBond =>
                 {
                     if (((testBond.IndexAtom1 == atomIndex1) && (testBond.IndexAtom2 == atomIndex2)) ||
                         ((testBond.IndexAtom1 == atomIndex2) && (testBond.IndexAtom2 == atomIndex1)))
                         return true;
                     else
                         return false;
                 });
        }

        internal int GetIndexForBond(Bond bond)
        {
            // Reference identity through Bond.Equals; returns -1 when this exact instance is
            // absent.
            return FindIndex(testBond =>
            {
                if (testBond.Equals(bond))
                    return true;
                else
                    return false;
            });
        }

        internal bool ContainsAtom(int atomIndex)
        {
            foreach (Bond b in this)
            {
                if (b.IndexAtom1 == atomIndex)
                    return true;
                if (b.IndexAtom2 == atomIndex)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps the bonds in list order. Returns null rather than an empty collection when no bond
        /// touches the atom, so callers must check for null.
        /// </summary>
        internal BondCollection GetAtomBonds(int atomIndex)
        {
            BondCollection bcol = new BondCollection();
            foreach (Bond b in this)
            {
                if (b.IndexAtom1 == atomIndex)
                    bcol.Add(b);
                else
                    if (b.IndexAtom2 == atomIndex)
                    bcol.Add(b);
            }

            if (bcol.Count == 0)
                return null;
            else
                return bcol;
        }

        /// <summary>
        /// This method returns the atoms in the order they are seen when traversing the bonds.
        /// </summary>
        /// <returns></returns>
        internal List<int> GetAtomIndices()
        {
            // Assumes a chain of at least two bonds: the first bond is oriented by the atom it
            // shares with this[1], so that atom is placed second and the traversal continues from
            // there. A single bond yields its two atom indices in stored order. If the first two
            // bonds share no atom, neither branch adds anything.
            Dictionary<int, bool> atomIndicesDict = new Dictionary<int, bool>(this.Count / 2);
            List<int> atomIndices = new List<int>(this.Count / 2);
            bool firstBond = true;

            if (this.Count == 1)
            {
                atomIndices.Add(this[0].IndexAtom1);
                atomIndices.Add(this[0].IndexAtom2);
                return atomIndices;
            }

            // An empty collection skips this loop and returns an empty list. For bonds (1,2),
            // (2,3) and (3,4), the first bond shares atom 2 with this[1], so 1 and then 2 are
            // placed first; the rest add 3 and 4, giving [1,2,3,4]. A first bond stored as (2,1)
            // gives the same start.
            foreach (Bond bond in this)
            {
                if (firstBond == true)
                {
                    if (bond.IndexAtom1 == (this[1]).IndexAtom1 || bond.IndexAtom1 == (this[1]).IndexAtom2)
                    {
                        atomIndicesDict.Add(bond.IndexAtom2, true);
                        atomIndices.Add(bond.IndexAtom2);

                        atomIndicesDict.Add(bond.IndexAtom1, true);
                        atomIndices.Add(bond.IndexAtom1);

                    }
                    else
                    {
                        if (bond.IndexAtom2 == (this[1]).IndexAtom1 || bond.IndexAtom2 == (this[1]).IndexAtom2)
                        {
                            atomIndicesDict.Add(bond.IndexAtom1, true);
                            atomIndices.Add(bond.IndexAtom1);

                            atomIndicesDict.Add(bond.IndexAtom2, true);
                            atomIndices.Add(bond.IndexAtom2);
                        }
                    }

                    firstBond = false;
                }
                else
                {
                    // Each later bond adds whichever of its ends has not been seen yet, IndexAtom1
                    // before IndexAtom2. The dictionary only tracks which indices were seen; its
                    // capacity argument is merely a size hint.
                    if (atomIndicesDict.ContainsKey(bond.IndexAtom1) == false)
                    {
                        atomIndicesDict.Add(bond.IndexAtom1, true);
                        atomIndices.Add(bond.IndexAtom1);
                    }

                    if (atomIndicesDict.ContainsKey(bond.IndexAtom2) == false)
                    {
                        atomIndicesDict.Add(bond.IndexAtom2, true);
                        atomIndices.Add(bond.IndexAtom2);
                    }
                }
            }

            return atomIndices;
        }
    }

    [DebuggerDisplay("{m_Type}, Index1={m_IndexAtom1}, Index2={m_IndexAtom2}")]
    public class Bond : IEquatable<Bond>, IBond
    {
        #region Private Fields
        private int m_IndexAtom1;
        private int m_IndexAtom2;
        private BondType m_Type;
        private BondStereo m_Stereo;
        private BondTopology m_Topology;
        private ReactingCenterStatusOption m_ReactingCenterStatus;

        #endregion Private Fields

        public Bond() { }

        /// <summary>
        /// Copies all six fields; a bond holds no references that need deep copying.
        /// </summary>
        public Bond(Bond orig)
        {
            m_IndexAtom1 = orig.m_IndexAtom1;
            m_IndexAtom2 = orig.m_IndexAtom2;
            m_ReactingCenterStatus = orig.m_ReactingCenterStatus;
            m_Stereo = orig.m_Stereo;
            m_Topology = orig.m_Topology;
            m_Type = orig.m_Type;
        }

        // IBond interface implementation
        byte IBond.BondOrder
        {
            get
            {
                // Interface order codes: aromatic is 4 here, while None, Any and every "or" query
                // type give 0.
                byte bondOrder = 0; //default type = none

                switch (Type)
                {
                    case BondType.Single:
                        bondOrder = 1;
                        break;
                    case BondType.Double:
                        bondOrder = 2;
                        break;
                    case BondType.Triple:
                        bondOrder = 3;
                        break;
                    case BondType.Aromatic:
                        bondOrder = 4;
                        break;
                    default:
                        bondOrder = 0;
                        break;
                }

                return bondOrder;
            }
        }

        byte IBond.StereoCode
        {
            get { return (byte)(m_Stereo); }
        }

        void IBond.GetAtoms(IMolecularStructure structure, out IAtom atomA, out IAtom atomB)
        {
            // Both indices are used as positions in ms.Atoms, not matched against Atom.Index.
            MolecularStructure ms = (MolecularStructure)structure;

            atomA = ms.Atoms[m_IndexAtom1];
            atomB = ms.Atoms[m_IndexAtom2];
        }

        public virtual Bond Clone()
        {
            return new Bond(this);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "<Bond>type={0} index1={1} index2={2}</Bond>", m_Type, m_IndexAtom1, m_IndexAtom2);
        }

        #region Property Accessors
        public int IndexAtom1
        {
            get { return m_IndexAtom1; }
            set { m_IndexAtom1 = value; }
        }

        public int IndexAtom2
        {
            get { return m_IndexAtom2; }
            set { m_IndexAtom2 = value; }
        }

        /// <summary>
        /// Type, stereo, topology and reacting-centre status keep their default enum values.
        /// </summary>
        public Bond(int indexAtom1, int indexAtom2)
        {
            m_IndexAtom1 = indexAtom1;
            m_IndexAtom2 = indexAtom2;
        }

        public BondType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public int Order
        {
            get
            {
                // Aromatic counts as 1 here, unlike the interface's 4. Each "or" query type takes
                // its first-named alternative (SingleOrDouble and SingleOrAromatic give 1,
                // DoubleOrAromatic gives 2), and None, Any and unknown types give 0.
                switch (m_Type)
                {
                    case BondType.None:
                        return 0;
                    case BondType.Single:
                        return 1;
                    case BondType.Double:
                        return 2;
                    case BondType.Triple:
                        return 3;
                    case BondType.Aromatic:
                        return 1;
                    case BondType.SingleOrDouble:
                        return 1;
                    case BondType.SingleOrAromatic:
                        return 1;
                    case BondType.DoubleOrAromatic:
                        return 2;
                    case BondType.Any:
                        return 0;
                    default:
                        return 0;
                }
            }
        }

        public BondStereo Stereo
        {
            get { return m_Stereo; }
            set { m_Stereo = value; }
        }

        public BondTopology Topology
        {
            get { return m_Topology; }
            set { m_Topology = value; }
        }

        public ReactingCenterStatusOption ReactingCenterStatus
        {
            get { return m_ReactingCenterStatus; }
            set { m_ReactingCenterStatus = value; }
        }
        #endregion Property Accessors

        #region IEquatable<Bond> Members

        /// <summary>
        /// Reference identity: two bonds joining the same atoms with the same type are still
        /// unequal.
        /// </summary>
        public bool Equals(Bond other)
        {
            if (other == null)
                return false;

            return (this == other);
        }

        #endregion IEquatable<Bond> Members
    }

    public class BondHighlightSets : List<BondHighlightSet>
    {
        /// <summary>
        /// Same first-set-wins, identity-based lookup as for atoms. A bond in no set, or a call
        /// with no sets, gets Color.Transparent, since there is no background parameter here.
        /// </summary>
        public Color GetBondColor(Bond bond)
        {
            if (Count == 0)
                return Color.Transparent;

            int index = FindIndex(testHighlightSet =>
            {
                if (testHighlightSet.BondCollection.Contains(bond) == true)
                    return true;
                else
                    return false;
            });

            if (index >= 0)
                return this[index].Color;
            else
                return Color.Transparent;
        }
    }

    public class BondHighlightSet
    {
        /// <summary>
        /// Keeps the caller's collection itself, so later changes to it change which bonds are
        /// highlighted.
        /// </summary>
        private BondCollection m_Bonds;
        private Color m_Color;

        public BondCollection BondCollection
        {
            get { return m_Bonds; }
        }

        public Color Color
        {
            get { return m_Color; }
        }

        public BondHighlightSet(BondCollection bonds, Color color)
        {
            m_Bonds = bonds;
            m_Color = color;
        }
    }
}
