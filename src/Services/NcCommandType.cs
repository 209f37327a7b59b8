/*
 * Script command kinds, with Unknown first and so the zero default value; the other members are
 * upper-case command names, and that exact spelling is what ToString returns and what a
 * case-sensitive Enum.Parse accepts.
 */
namespace NeocronSuite.Plugins.MissionEditor.Services
{
    public enum NcCommandType
    {
        Unknown,
        SAY,
        ANSWER,
        ENDDIALOG,
        GIVEITEM,
        TAKEITEM,
        TAKEITEMCNT,
        TAKESPECIALITEMCNT,
        GIVESPECIALITEM,
        GIVEMONEY,
        TAKEMONEY,
        SETNEXTDIALOGSTATE,
        RAND,
        GENDERCHECK,
        ATTACK,
        CANDOEPICRUN,
        GETFACTIONSYMPATHY,
        DIE,
        RESETTIMER,
        GETTIMER,
        DOYALIGNMENT,
        INFACTION,
        GETFACTION,
        GETRELATION,
        NPCACTION
    }
}
