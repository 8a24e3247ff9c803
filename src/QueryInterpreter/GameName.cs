/*
 * Names nine games, including suicide variants of Pentago and Connect Four.
 */
namespace QueryInterpreter
{
    public enum GameName
    {
        PentagoSuicide,
        Pentago,
        NineBoardTicTacToe,
        ConnectFour,
        ConnectFourSuicide,
        CephalopodMicro,
        Breakthrough,
        LinesOfAction,
        LinesOfActionSmall
    }
}
