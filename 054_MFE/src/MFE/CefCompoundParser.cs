/*
 * Reads a text file one trimmed line at a time and returns it as a tree of compound records, one
 * per call to GetNextCompound. A line that opens a tag becomes a node, a closing line ends the
 * current node, and any other line is stored as an attribute string of the node being read. The
 * parser keeps one look-ahead line in m_pendingLine: the constructor positions it on the first
 * line starting with "<Compound ", and each GetNextCompound call consumes it and moves it to the
 * next such line or to null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Mfe
{
    class CefCompoundParser
    {
        private StreamReader m_reader;
        /// <summary>
        /// Holds the title line of the next compound to return, or null once no further compound
        /// line exists; ReadNodeContent also overwrites it with each line it reads.
        /// </summary>
        private string m_pendingLine;

        public CefCompoundParser( string filePath ) 
        {
            m_reader = new StreamReader( filePath );
            string tagLine = null;
            while ( ( tagLine = m_reader.ReadLine() ) != null )
            {
                m_pendingLine = tagLine.Trim();
                if ( m_pendingLine.StartsWith( "<Compound " ) ) 
                    break;
            }
            if ( tagLine == null )
                m_pendingLine = null;
        }
        public CefNode GetNextCompound()
        {
            if ( m_pendingLine == null && m_reader != null )
            {
                m_reader.Close();
                return null;                
            }

            CefNode root = new CefNode( m_pendingLine );
            ReadNodeContent( root );

            // Skips any lines between this compound's closing tag and the next "<Compound " line,
            // so the next call starts on a compound title.
            do
            {
                string tagLine = m_reader.ReadLine();
                if ( tagLine == null )
                {
                    m_pendingLine = null;
                    break;
                }
                m_pendingLine = tagLine.Trim();
            } while ( !m_pendingLine.StartsWith( "<Compound " ) );
            return root;
        }

        public void Close()
        {
            m_reader.Close();
        }

        public class CefNode
        {
            public string TitleLine;
            public string EndingLine;
            public List<string> Attributes = new List<string>();
            public List<CefNode> SubNodes = new List<CefNode>();

            public CefNode( string title )
            {
                TitleLine = title;
            }
            public void AddSubNode( CefNode subNode )
            {
                SubNodes.Add( subNode );
            }
            public void AddAttribute( string attribute )
            {
                Attributes.Add( attribute );
            }
        }

        private void ReadNodeContent( CefNode node )
        {
            while ( true )
            {
                string tagLine = m_reader.ReadLine();
                m_pendingLine = tagLine.Trim();

                if ( IsNodeEndingLine( m_pendingLine ) )
                {
                    node.EndingLine = m_pendingLine;
                    break;
                }
                else if ( IsNodeStartingLine( m_pendingLine ) )
                {
                    CefNode subNode = new CefNode( m_pendingLine );
                    ReadNodeContent( subNode );
                    node.AddSubNode( subNode );
                }
                else
                    node.AddAttribute( m_pendingLine );
            }
        }

        private static bool IsNodeEndingLine( string line )
        {
            return line.StartsWith( "</" );
        }

        private static bool IsNodeStartingLine( string line )
        {
            // Self-closing tags such as <a x="1"/> and lines that open and close on one line, such
            // as <Mass>100.5</Mass>, count as attributes rather than nodes.
            if ( !line.StartsWith( "<" ) || line.EndsWith( "/>" ) )
                return false;
            int lastEndIndex = line.LastIndexOf( "</" );
            if ( lastEndIndex >= 0 )  // Uncommon corner case. Might be considered invalid input.
                return false;

            return true;
        }
    }
}
